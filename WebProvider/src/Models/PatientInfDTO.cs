/*
 * Top-level JSON object returned for an order: branch, order and patient fields, with dates
 * preformatted as yyyy/MM/dd strings and the age given both as whole-year text and in days.
 */
using System;
using System.Collections.Generic;

namespace WebProvider.Models
{
    public class PatientInfDTO
    {
        public string BranchName { get; set; }
        public string BranchNameF { get; set; }
        public string BranchAddress { get; set; }
        public string BranchAddressF { get; set; }
        public string BranchTelNo { get; set; }
        public string BranchFaxNo { get; set; }
        public string BranchEmail { get; set; }
        public int? OrderNo { get; set; }
        public string OrderDate { get; set; }
        public int? BillNo { get; set; }
        public DateTime? BillDate { get; set; }
        public string P_No { get; set; }
        public string P_Name { get; set; }
        public string BirthDate { get; set; }
        public int? PatientAgeInDays { get; set; }
        public string FullAge { get; set; }
        public string Gender { get; set; }
        public string DoctorName { get; set; }
        public string LabSpecialistName { get; set; }

        /// <summary>
        /// A public field rather than a property, which the JSON formatter still writes; it starts
        /// empty so the controller can append to it directly.
        /// </summary>
        public List<Specialization> Specializations = new List<Specialization>();
    }
}
