/*
 * Binds the Service type to a ScriptPage-derived page through the ScriptPage attribute.
 */
using System.Web.Script.Services;

namespace WebService4ExtJS
{
    [ScriptPageAttribute(typeof(Service))]
    public class ScriptPageProxy : System.Web.Script.Services.ScriptPage
    {
    }
}
