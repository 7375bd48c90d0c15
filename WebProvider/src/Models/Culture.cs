/*
 * Holds one antibiotic line of a culture result, built from one source row.
 */
namespace WebProvider.Models
{
    public class Culture
    {
        public int? AntiBioticNo { get; set; }
        public string AntiBioticName { get; set; }
        public int? ResultValueNo { get; set; }
        public string ResultValueName { get; set; }
        public int? RowPartition { get; set; }

    }
}
