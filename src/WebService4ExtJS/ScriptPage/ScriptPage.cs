/*
 * Calls a [WebMethod] by name through reflection and writes its result as a JSONP reply. OnLoad
 * checks the callback and takes the method name from the path. invokeMethod then binds each
 * parameter from the request field of the same name. Any exception's message is sent as the result
 * instead.
 */
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace System.Web.Script.Services
{
    // The general form of SimpleScriptPageProxy: answers callback({ d: <JSON> }); for the
    // [WebMethod] named by the path, on the service type that [ScriptPage] names on the page's class.
    public class ScriptPage : System.Web.UI.Page
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // Stays empty unless the check passes, so an error reply reads ({ d: "message" });
            // with no function name.
            string callback = "";
            string jsonObject;
            try
            {
                string requestedCallback = Request["callback"];
                // Only dotted identifiers such as app.store_1.load may be written into the reply.
                if (string.IsNullOrEmpty(requestedCallback)
                    || !Regex.IsMatch(requestedCallback, @"^[A-Za-z_$][A-Za-z0-9_$]*(\.[A-Za-z_$][A-Za-z0-9_$]*)*$"))
                {
                    throw new ArgumentException("Invalid callback name.", "callback");
                }
                callback = requestedCallback;
                // Every slash is removed, so "/GetPeople" becomes "GetPeople".
                jsonObject = serializer.Serialize(invokeMethod(Request.PathInfo.Replace("/", "")));
            }
            catch (Exception x)
            {
                jsonObject = serializer.Serialize(x.Message);
            }
            Response.Write(string.Format("{0}({{ d: {1} }});", callback, jsonObject));
        }

        private object invokeMethod(string methodName)
        {
            // Throws if the page class lacks [ScriptPage], and OnLoad returns that exception's
            // message.
            Type type = ((ScriptPageAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ScriptPageAttribute))).ServiceType;
            MethodInfo mi = type.GetMethod(methodName);
            if (mi == null || !mi.IsDefined(typeof(WebMethodAttribute), false))
            {
                throw new MissingMethodException(type.FullName, methodName);
            }
            // Request values are passed as strings or null, with no conversion to the parameter's
            // type.
            object[] parameters = Array.ConvertAll(mi.GetParameters(), p => (object)Request[p.Name]);
            return mi.Invoke(Activator.CreateInstance(type), parameters);
        }
    }
}
