/*
 * Signature of Context.ContextChanged, which passes the key that was just set.
 */
namespace Talvavan.RALDALIN.Tools.Framework
{
    public delegate void ContextChangedHandler(string key);
}
