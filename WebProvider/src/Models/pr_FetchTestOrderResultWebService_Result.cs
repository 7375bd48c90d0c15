/*
 * One row from the test order result function. Each row is one test or antibiotic line, and the
 * branch, order and patient columns repeat on every row of an order, so the controller reads them
 * from the first row only. Nullable columns map to nullable properties, and the controller narrows
 * or converts several of them when it builds its JSON model.
 */
namespace WebProvider.Models
{
    using System;
    
    public class pr_FetchTestOrderResultWebService_Result
    {
        public string BranchName { get; set; }
        public string BranchNameF { get; set; }
        public string BranchAddress { get; set; }
        public string BranchAddressF { get; set; }
        public string BranchTelNo { get; set; }
        public string BranchFaxNo { get; set; }
        public string BranchEmail { get; set; }
        /// <summary>
        /// Non-nullable long here, narrowed to int by the controller.
        /// </summary>
        public long OrderNo { get; set; }
        public Nullable<System.DateTime> OrderDate { get; set; }
        public string P_No { get; set; }
        public string P_Name { get; set; }
        public Nullable<System.DateTime> BirthDate { get; set; }
        public Nullable<int> PatientAgeInDays { get; set; }
        public string Gender { get; set; }
        public string DoctorName { get; set; }
        public string LabSpecialistName { get; set; }
        public string SpecializationName { get; set; }
        public string ServiceName { get; set; }
        public string SrvcClassDtlName { get; set; }
        public string ParentTestCode { get; set; }
        public string ParentTestName { get; set; }
        public string UnitCode { get; set; }
        public int GroupPrint { get; set; }
        public int GroupPrintMaster { get; set; }
        public Nullable<bool> UseComp { get; set; }
        public Nullable<bool> IsHeader { get; set; }
        public Nullable<bool> IsPositive { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string Result { get; set; }
        public string NormalRange { get; set; }
        public string RangeDescription { get; set; }
        public Nullable<bool> IsCulture { get; set; }
        public string HeaderRTF { get; set; }
        /// <summary>
        /// Numeric here but exposed as text in ParentTest.
        /// </summary>
        public Nullable<int> HeaderText { get; set; }
        public string FooterRTF { get; set; }
        public Nullable<int> FooterText { get; set; }
        /// <summary>
        /// Short values widen implicitly to the int? fields of Culture.
        /// </summary>
        public Nullable<short> AntiBioticNo { get; set; }
        public string AntiBioticName { get; set; }
        public Nullable<short> ResultValueNo { get; set; }
        public string ResultValueName { get; set; }
        public Nullable<long> RowPartition { get; set; }
    }
}
