// Stand-in for the swiftpass payment SDK's reply handler, which no package registry serves:
// only the members DorteLor calls. It reads a reply XML <xml><name>value</name>...</xml>.
using System.Collections;
using System.Xml;

namespace swiftpass.utils
{
    public class ClientResponseHandler
    {
        private Hashtable parameters = new Hashtable();

        /// <summary>Takes the reply XML; each element under the root becomes a name/value pair.</summary>
        public void setContent(string content)
        {
            parameters = new Hashtable();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(content);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    parameters[node.Name] = node.InnerText;
                }
            }
        }

        public Hashtable getAllParameters()
        {
            return parameters;
        }
    }
}
