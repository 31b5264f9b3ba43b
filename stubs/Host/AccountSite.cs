// Stands in for the web site's account service on the page's own site (/martiniweb/account/), the call of it that the
// sign-in page makes: CreateAccount (016 LoginController.CreateAccount, LoginView's create account form) creates the
// account on the platform the program runs on, which the host has only as the program's own mock platform (hpmock=true,
// 010 MockDataModel.CreateAccount), on the program's dispatcher: it answers the new account (its id and e-mail), or
// "409" when the e-mail has an account. Any other address of the account service is not answered here.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Threading;
using Calbelia.Harmony.Web.Data.MockHarmonyPlatform.Service;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Newtonsoft.Json.Linq;

namespace Host
{
    public static class AccountSite
    {
        const string CreateAccountPath = "/martiniweb/account/CreateAccount";

        /// <summary>Answers a create account and closes the response; false for any other address.</summary>
        public static bool Answer(HttpListenerContext context)
        {
            if (!string.Equals(context.Request.Url.AbsolutePath, CreateAccountPath, StringComparison.OrdinalIgnoreCase) || context.Request.HttpMethod != "POST")
                return false;
            JObject body;
            using (var reader = new StreamReader(context.Request.InputStream))
                body = JObject.Parse(reader.ReadToEnd());
            var created = new TaskCompletionSource<long>();
            Dispatcher.Main.BeginInvoke(() => created.SetResult(ServiceLocator.GetInstance().Get<MockDataModel>().CreateAccount(
                (string)body["firstName"], (string)body["lastName"], (string)body["email"], (string)body["password"], (bool?)body["contactMe"] ?? false, (string)body["country"])));
            if (!created.Task.Wait(TimeSpan.FromSeconds(20)))
            {
                context.Response.StatusCode = 503;
                context.Response.Close();
                return true;
            }
            string answer = created.Task.Result == 0 ? "409" : new JObject { { "accountId", created.Task.Result }, { "email", (string)body["email"] } }.ToString(Newtonsoft.Json.Formatting.None);
            byte[] data = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
            context.Response.Close();
            return true;
        }
    }
}
