using System.Collections.Generic;

namespace Net
{
    /// <summary>
    /// Answer to a mail delete: the UIDs of the mails the server removed.
    /// </summary>
    public class MailDelData
    {
        public List<int> deletedMails = new List<int>();

        public void ReadMails(PacketRead reader) {
            int count = (int)reader.ReadByte();
            for (int i = 0; i < count; i++) {
                this.deletedMails.Add(reader.ReadInt32());
            }
        }
    }
}
