/*
 * One parent test under a specialization, carrying header, footer and flag values copied from its
 * first source row. Its rows then fill either Tests or Cultures, as IsCulture decides.
 */
using System.Collections.Generic;
using System.Web;

namespace WebProvider.Models
{
    public class ParentTest
    {
        public string ParentTestCode { get; set; }
        public string ParentTestName { get; set; }
        public int? GroupPrintMaster { get; set; }
        public bool UseComp { get; set; }
        public bool IsHeader { get; set; }
        public  bool IsCulture { get; set; }
        public string HeaderRTF { get; set; }
        public string HeaderText { get; set; }
        public string FooterRTF { get; set; }
        public string FooterText { get; set; }

        public List<test> Tests { get; set; } = new List<test>();
        public List<Culture> Cultures { get; set; } = new List<Culture>();
    }
}
