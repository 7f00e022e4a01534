/*
 * XML document abstraction that exposes node creation, insertion, XPath selection with optional
 * namespace manager, loading, saving and clearing, all using System.Xml types.
 */
using System.Xml;

namespace CommonUtils.OsFiles.XmlDocumentWrapper
{
    public interface IXmlDocumentWrapper
    {
        XmlNode AppendChild(XmlNode newChild);
        XmlElement CreateElement(string name);
        XmlDeclaration CreateXmlDeclaration(string version, string encoding, string standalone);
        XmlElement GetDocumentElement();
        XmlNameTable GetNameTable();
        XmlNode InsertAfter(XmlNode newChild, XmlNode refChild);
        XmlNode InsertBefore(XmlNode newChild, XmlNode refChild);
        /// <summary>
        /// Load takes a character limit and a DtdProcessing setting that defaults to Prohibit, so
        /// DTD handling must be requested explicitly.
        /// </summary>
        void Load(string fileName, int maxCharactersInDocument, DtdProcessing dtdProccessing = DtdProcessing.Prohibit);
        void RemoveAll();
        void Save(string fileName);
        XmlNodeList SelectNodes(string xpath);
        XmlNodeList SelectNodes(string xpath, XmlNamespaceManager nsmgr);
        XmlNode SelectSingleNode(string xpath);
        XmlNode SelectSingleNode(string xpath, XmlNamespaceManager nsmgr);
    }
}
