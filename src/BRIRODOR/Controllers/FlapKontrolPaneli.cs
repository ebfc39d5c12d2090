/*
 * Wraps three calls to a local HTTP service on port 8080: fetch a connection string by database
 * name, fetch the company list, and log in against a company id. The methods share no state and
 * need no call order. GetConnectionString and GetAllCompany let network and parse errors reach the
 * caller. Login logs any error instead.
 */
using BRIRODOR.Models;
using IDUtils.Hata;
using IDUtils.TUM;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;

using System.Net;
using Newtonsoft.Json.Linq;

using Newtonsoft.Json;
using CheckBox = System.Windows.Forms.CheckBox;
using TextBox = System.Windows.Forms.TextBox;
using System.Threading.Tasks;
using IDUtils.Genel;
using System.Net.Http;
using IDUtils.Enum;

namespace BRIRODOR.Controllers
{
    public class FlapKontrolPaneli
    {



        /// <summary>
        /// Blocking request. A null DatabaseName becomes an empty path segment after escaping. The
        /// body arrives JSON-quoted, so quotes are stripped and escaped backslashes are collapsed.
        /// For example, "Data Source=PC\\SQL" becomes Data Source=PC\SQL.
        /// </summary>
        public string GetConnectionString(string DatabaseName)
        {
            string result = "";
            string URLString = "http://localhost:8080/tools/ConnectionString/" + Uri.EscapeDataString(DatabaseName ?? "");
            WebRequest request = WebRequest.Create(URLString);
            WebResponse response = request.GetResponse();
            System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream());
            result = reader.ReadToEnd();
            reader.Close();
            response.Close();

            result = result.Replace("\"", "").Replace(@"\\", @"\");

            return result;
        }

        /// <summary>
        /// The HTTP status is not checked, so any body, including an error page, goes to the
        /// deserializer. A body of null yields a null list.
        /// </summary>
        public async Task<List<Sirket>> GetAllCompany()
        { 
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync("http://localhost:8080/Company/GetAllCompany");
                var responseString = await response.Content.ReadAsStringAsync();
                List<Sirket> sirketler = JsonConvert.DeserializeObject<List<Sirket>>(responseString);

                return sirketler;
            }
        }

    

        /// <summary>
        /// User name and password are escaped into separate path segments, and SirketID is appended
        /// as plain digits.
        /// </summary>
        public async Task<SirketBilgileri> Login(string UserName,string Password,int SirketID)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var response = await client.GetAsync("http://localhost:8080/user/login/"+ Uri.EscapeDataString(UserName ?? "") + "/" + Uri.EscapeDataString(Password ?? "")+"/"+ SirketID);
                    var responseString = await response.Content.ReadAsStringAsync();
                    SirketBilgileri items = JsonConvert.DeserializeObject<SirketBilgileri>(responseString);
                    return items;
                }

            }
            catch (Exception err)
            {
                // The record carries a timestamp, this object's ToString, the method name, the
                // product version, the message and the full exception text.
                YKHata.Kaydet(null, System.DateTime.Now.ToString(), ToString(), MethodBase.GetCurrentMethod().Name, Application.ProductVersion, err.Message, err.ToString());
            }

            // This is reached only after an exception, so callers get an empty SirketBilgileri
            // rather than an exception.
            return new SirketBilgileri();
        }




    }
}
