/*
 * Pairs a message ID with its text as a data contract whose Name and Order settings fix the
 * serialized names and put MessageID first.
 */
using System.Runtime.Serialization;

namespace PellaTia {
    [DataContract(Name = "SDK_Message")]
    public class SDK_Message {
        public SDK_Message(int MessageID, string Message) {
            this.MessageID = MessageID;
            this.Message = Message;
        }

        [DataMember(Name = "MessageID", Order = 1)]
        public int MessageID { get; set; }

        [DataMember(Name = "Message", Order = 2)]
        public string Message { get; set; }
    }
}
