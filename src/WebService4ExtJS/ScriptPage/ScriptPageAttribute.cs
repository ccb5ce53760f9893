/*
 * Names the service type whose [WebMethod] methods ScriptPage invokes for a page class.
 */
namespace System.Web.Script.Services
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ScriptPageAttribute : Attribute
    {
        public Type ServiceType { get; private set; }

        public ScriptPageAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }
    }
}
