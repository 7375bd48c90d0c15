/*
 * Serves one lab test order's results as JSON. It runs the stored function for the given order key
 * and takes the branch, order and patient fields from the first returned row. It then nests all
 * rows by specialization name and, inside each, by parent test code. Each row under a parent
 * becomes either a culture entry or a plain test entry, depending on that parent's first row. The
 * reply is a one-element list, a 404 text message when no rows come back, or a 500 on any
 * exception, and the data context is disposed after every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using WebProvider.Models;

namespace WebProvider.Controllers
{
    public class TestOrderResultController : ApiController
    {
        /// <summary>
        /// Created along with the controller and disposed in the finally block of the action, so
        /// each controller instance can serve only one request.
        /// </summary>
        HMSEntities context = new HMSEntities();

        // حساب العمر
        private string CalculateAge(string birthday)
        {
            DateTime Now = DateTime.Today;
            DateTime Birthday =  DateTime.Parse(birthday);
            int Years = Now.Year - Birthday.Year;
            if (Now < Birthday.AddYears(Years))
                Years--;
            return Years.ToString();
        }


        [HttpGet]
        public IHttpActionResult FetchTestOrderResult([FromUri] string PKDocOrder)
        {
            try
            {
                PatientInfDTO patientInfDTO = new PatientInfDTO();
                List<PatientInfDTO> patientInf = new List<PatientInfDTO>();
                var patient = context.FetchTestOrderResult(PKDocOrder).ToList();
                if (patient.Any())
                {
                    var Info = patient.ElementAt(0);
                    patientInfDTO.BranchName = Info.BranchName;
                    patientInfDTO.BranchNameF = Info.BranchNameF;
                    patientInfDTO.BranchAddress = Info.BranchAddress;
                    patientInfDTO.BranchAddressF = Info.BranchAddressF;
                    patientInfDTO.BranchTelNo = Info.BranchTelNo;
                    patientInfDTO.BranchFaxNo = Info.BranchFaxNo;
                    patientInfDTO.BranchEmail = Info.BranchEmail;
                    // OrderNo is a long in the row; because it passes through int.Parse, a value
                    // above the int range throws OverflowException and the request ends in the 500
                    // reply.
                    patientInfDTO.OrderNo = (int.Parse ( Info.OrderNo.ToString()));
                    patientInfDTO.OrderDate = Info.OrderDate.GetValueOrDefault().ToString("yyyy/MM/dd");
                    patientInfDTO.P_No = Info.P_No;
                    patientInfDTO.P_Name = Info.P_Name;
                    patientInfDTO.BirthDate = Info.BirthDate.GetValueOrDefault().ToString("yyyy/MM/dd");
                    patientInfDTO.PatientAgeInDays = Info.PatientAgeInDays;
                    // Age is taken from the string formatted just above, so a null birth date,
                    // which GetValueOrDefault turns into DateTime.MinValue, gives an age counted
                    // from year 1.
                    patientInfDTO.FullAge = CalculateAge(patientInfDTO.BirthDate);
                    patientInfDTO.Gender = Info.Gender;
                    patientInfDTO.DoctorName = Info.DoctorName;
                    patientInfDTO.LabSpecialistName = Info.LabSpecialistName;
                    // GroupBy keeps groups in the order their keys first appear, so
                    // specializations and parent tests follow the row order of the stored
                    // function.
                    foreach (var item in patient.GroupBy(x => x.SpecializationName))
                    {
                        Specialization specialization = new Specialization();
                        specialization.SpecializationName = item.Key;
                        foreach (var parent in item.GroupBy(x => x.ParentTestCode))
                        {
                            ParentTest parentTest = new ParentTest();
                            var firstItem = parent.FirstOrDefault();
                            parentTest.ParentTestCode = firstItem.ParentTestCode;
                            parentTest.ParentTestName = firstItem.ParentTestName;
                            parentTest.GroupPrintMaster = firstItem.GroupPrintMaster;
                            // Value on these nullable flags throws when the column is null, which
                            // lands in the catch and returns 500.
                            parentTest.UseComp = firstItem.UseComp.Value;
                            parentTest.IsHeader = firstItem.IsHeader.Value;
                            parentTest.IsCulture = firstItem.IsCulture.Value;
                            parentTest.HeaderRTF = firstItem.HeaderRTF;
                            // HeaderText and FooterText are nullable ints in the row, and ToString
                            // on a null one gives an empty string.
                            parentTest.HeaderText = firstItem.HeaderText.ToString();
                            parentTest.FooterRTF = firstItem.FooterRTF;
                            parentTest.FooterText = firstItem.FooterText.ToString();
                            specialization.ParentTests.Add(parentTest);
                            foreach (var i in parent)
                            {
                                // The culture flag read from the parent's first row decides the
                                // kind of entry for every row in the group.
                                if (parentTest.IsCulture)
                                {
                                    // A null RowPartition turns into an empty string, which
                                    // int.Parse rejects, so such a row gives the 500 reply.
                                    Culture culture = new Culture()
                                    {
                                        AntiBioticNo = i.AntiBioticNo,
                                        AntiBioticName = i.AntiBioticName,
                                        ResultValueNo = i.ResultValueNo,
                                        ResultValueName = i.ResultValueName,
                                        RowPartition = (int.Parse(i.RowPartition.ToString())),
                                    };
                                    parentTest.Cultures.Add(culture);
                                }
                                else
                                {
                                    test test1 = new test()
                                    {
                                        TestCode = i.TestCode,
                                        TestName = i.TestName,
                                        Result = i.Result,
                                        NormalRange = i.NormalRange,
                                        RangeDescription = i.RangeDescription,
                                        UnitCode = i.UnitCode,
                                        IsPositive = i.IsPositive,
                                        GroupPrint = i.GroupPrint,
                                    };
                                    parentTest.Tests.Add(test1);
                                }

                            }
                        }
                        patientInfDTO.Specializations.Add(specialization);
                    }
                    patientInf.Add(patientInfDTO);

                    return Ok(patientInf);
                }
                return Content(HttpStatusCode.NotFound, " Patient with this PKDocOrder not found");
            }
            catch (Exception ex)
            {

                return InternalServerError(ex);
            }
            finally
            {
                // Runs after the return value is built, on the success, 404 and 500 paths alike.
                context.Dispose();
            }

        }



    }
}
