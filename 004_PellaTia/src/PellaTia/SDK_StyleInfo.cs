/*
 * Pairs a style ID with its text as a data contract, serialized as ID then Text under those fixed
 * names.
 */
using System.Runtime.Serialization;

namespace PellaTia {
    [DataContract(Name = "SDK_StyleInfo")]
    public class SDK_StyleInfo { 
        public SDK_StyleInfo(int ID,string Text) {
            this.ID = ID;
            this.Text = Text;
        }

        [DataMember(Name = "ID", Order = 1)]
        public int ID { get; set; }

        [DataMember(Name = "Text", Order = 2)]
        public string Text { get; set; }
    }
}
