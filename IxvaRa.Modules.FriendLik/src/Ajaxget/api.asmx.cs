/*
 * Script-callable web service with two echo methods that append the given username to a fixed
 * message. One returns the bare string and the other wraps it in a successful JsonResponse.
 */
using System.Web;
using System.Web.UI;
using System.Web.Security;

using System.Web.Services;




using IxvaRa.Base;
using IxvaRa.Base.Json;

namespace IxvaRa.Modules.FriendLik.Ajaxget
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
     [System.Web.Script.Services.ScriptService]
    public class api : WebServiceBase 
    {
        [WebMethod]
        public string HelloString(string username)
        {
            return "调用了HelloString这是传来参数值" + username;
        }

         [WebMethod]//调用类的方法ajax可调用
        public JsonResponse HelloJson(string username)
         {
             // A null username adds nothing, since string concatenation treats null as empty.
             JsonResponse jr=new JsonResponse();
             jr.Success=true;
             jr.Message="调用了HelloJson这是传来参数值" + username;
             return jr ;
         }

    }
}
