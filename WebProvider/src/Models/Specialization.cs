/*
 * Groups parent tests under one specialization name; the list starts empty for appending.
 */
using System.Collections.Generic;

namespace WebProvider.Models
{
    public class Specialization
    {
        public string SpecializationName { get; set; }
        public List<ParentTest> ParentTests = new List<ParentTest>();
    }
}
