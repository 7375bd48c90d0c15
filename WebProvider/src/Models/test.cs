namespace WebProvider.Models
{
    /// <summary>
    /// One non-culture result line under a parent test, copied row by row in the controller.
    /// </summary>
    public class test
    {
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string Result { get; set; }
        public string NormalRange { get; set; }
        public string RangeDescription { get; set; }
        public string UnitCode { get; set; }
        /// <summary>
        /// Null is kept as is, not mapped to false.
        /// </summary>
        public bool? IsPositive { get; set; }
        public int GroupPrint { get; set; }
    }
}
