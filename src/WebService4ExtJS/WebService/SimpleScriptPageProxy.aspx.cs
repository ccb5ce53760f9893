/*
 * Serves JSONP. It reads a method name from the request path and a callback name from the request,
 * calls the matching web method on Service by reflection, and writes the JSON result wrapped in a
 * call to that callback. Any failure, such as a bad callback or an unknown method, is reported by
 * putting its message in the same d property.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace WebService4ExtJS
{
    public class SimpleScriptPageProxy : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder outputBuffer = new StringBuilder();

            string jsonObject = "";
            string callback = "";
            try
            {
                // The path "/GetPeople" becomes "GetPeople". Every slash is removed, not only the
                // leading one.
                string methodName = Request.PathInfo.Replace("/", "");
                // A missing callback parameter makes this line throw. The catch then reports that
                // message with callback still empty.
                string requestedCallback = Request["callback"].ToString();
                if (!isValidCallbackName(requestedCallback))
                {
                    throw new ArgumentException("Invalid callback name.", "callback");
                }
                callback = requestedCallback;
                jsonObject = jsonSerialize(invokeMethod(typeof(Service), methodName));
            }
            catch (Exception x)
            {
                jsonObject = jsonSerialize(x.Message);
            }

            // With callback "cb" the output reads cb({ d: [...] });, where the doubled braces emit
            // literal braces.
            outputBuffer.AppendFormat("{0}({{ d: {1} }});", callback, jsonObject);

            Response.Write(outputBuffer.ToString());
        }

        private object invokeMethod(Type type, string fn)
        {
            object result;

            object service = System.Activator.CreateInstance(type);
            MethodInfo mi = type.GetMethod(fn);
            // Only public methods that carry the WebMethod attribute can be called, so no other
            // public member of Service can be reached by name.
            if (mi == null || !mi.IsDefined(typeof(System.Web.Services.WebMethodAttribute), false))
            {
                throw new MissingMethodException(type.FullName, fn);
            }
            ParameterInfo[] parameterInfos = mi.GetParameters();

            if (parameterInfos.Length == 0)
            {
                result = mi.Invoke(service, null);
            }
            else
            {
                // Each argument is looked up in the request by its parameter name and passed as a
                // string, in declaration order. An absent argument is passed as null.
                List<string> submittedParameters = new List<string>();
                for (int i = 0; parameterInfos.Length > i; i++)
                {
                    string parameterName = parameterInfos[i].Name;
                    string parameterValue = Request[parameterName];
                    submittedParameters.Add(parameterValue);
                }
                result = mi.Invoke(service, submittedParameters.ToArray());

            }

            return result;
        }

        private static bool isValidCallbackName(string name)
        {
            // Accepts dotted identifiers such as "app.handlers.load" and rejects names such as
            // "a.b-c" or "x(1)".
            return !string.IsNullOrEmpty(name)
                && Regex.IsMatch(name, @"^[A-Za-z_$][A-Za-z0-9_$]*(\.[A-Za-z_$][A-Za-z0-9_$]*)*$");
        }

        private string jsonSerialize(object o)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jss = new
                System.Web.Script.Serialization.JavaScriptSerializer();
            return jss.Serialize(o);
        }
    }
}
