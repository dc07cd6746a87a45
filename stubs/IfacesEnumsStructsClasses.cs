// Stand-in for the MSHTML interfaces of the IfacesEnumsStructsClasses interop library (not
// available here), with only the members the update-offer forms use to inject a script and a
// style sheet into the page. The WebBrowser DOM objects of this runtime do not implement them, so
// the callers' casts fail and their catch blocks skip the injection.
namespace IfacesEnumsStructsClasses
{
    public interface IHTMLDocument2
    {
        object createStyleSheet(string bstrHref, int lIndex);
    }

    public interface IHTMLStyleSheet
    {
        string cssText { get; set; }
    }

    public interface IHTMLScriptElement
    {
        string text { get; set; }
    }
}
