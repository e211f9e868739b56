// Stand-in for the maker's translator library Quatania.CDTranslatorMgd (not served by any
// registry): looks messages up in an XML dictionary file of <Msg key="...">translation</Msg>
// entries and returns the message itself where there is none.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Quatania.CDTranslatorMgd
{
    public interface IDizionarioMgd
    {
        string TrMsg(string msg);
    }

    public class IDizionarioFactoryMgd
    {
        public static IDizionarioFactoryMgd getFactory()
        {
            return new IDizionarioFactoryMgd();
        }

        public IDizionarioMgd getDizionario(string file)
        {
            return new DizionarioMgd(file);
        }

        private class DizionarioMgd : IDizionarioMgd
        {
            private readonly Dictionary<string, string> messages = new Dictionary<string, string>();

            public DizionarioMgd(string file)
            {
                if (!File.Exists(file))
                    return;

                foreach (var msg in XDocument.Load(file).Descendants("Msg").Where(m => m.Attribute("key") != null))
                    messages[(string)msg.Attribute("key")] = msg.Value;
            }

            public string TrMsg(string msg)
            {
                return msg != null && messages.TryGetValue(msg, out string text) ? text : msg;
            }
        }
    }
}
