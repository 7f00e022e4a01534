/*
 * Factory method that returns an IXmlDocumentWrapper instance.
 */
namespace CommonUtils.OsFiles.XmlDocumentWrapper
{
    public interface IXmlDocumentWrapperProvider
    {
        IXmlDocumentWrapper GetXmlDocumentWrapper();
    }
}
