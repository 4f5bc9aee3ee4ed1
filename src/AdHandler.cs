/*
 * Fetches a JSON list of apps for this bundle id by HTTP GET and keeps its entries in a static
 * list. The public GetAdSniffer hands a parsing callback to the private overload, which runs
 * SendGETRequest as a coroutine; that builds the URL, decodes the response bytes as UTF-8 and
 * passes the string back up. When the parsed errorcode equals "0", listApps is cleared and
 * refilled; on any other outcome it keeps its earlier entries. ShowDFPAd only forwards to the
 * interstitial on DFPAdHandler.Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using SimpleJson;
using UnityEngine;

public class AdHandler : MonoBehaviour {
    public const string BASE_URL = "https://dfp.zenlalio.com/custom_targeting/json/";
    public const string APP_BUNDLE_ID = "com.zenlalio.gtmcharacters";
    public const string FILE_EXTENDED = ".json";
    
    public class AD_INSTALL_SNIFFER_Fields
    {
        public const string SUCCESS = "0";
        public const string APP_NOT_INSTALL = "0"; //-- Same value;
        public const string ERRORCODE = "errorcode";
        public const string ERRORMSG = "errormsg";
        public const string ARRAY_OF_APPS = "apps";
        public const string APP_CODE = "code";
        public const string APP_NAME = "name";
        public const string APP_URLSCHEME = "urlscheme";
        public const string APP_PACKAGE = "package";
    }

    private static Action<string> dm;
    /// <summary>
    /// Shared static state, filled only by GetAdSniffer; each entry is one app object from the
    /// response array.
    /// </summary>
    public static List<IDictionary<string, object>> listApps = new List<IDictionary<string, object>>();
    
    public static void ShowDFPAd(Action callback) {
        DFPAdHandler.Instance.ShowInterstitial(callback);
    }

    public static void GetAdSniffer() {
        Util.Log("[AD_INSTALL_SNIFFER] GetAdDNA ");
        GetAdSniffer(
            response => {
                Util.Log("[AD_INSTALL_SNIFFER] GetAdDNA response " + response);

                // A null or empty body, as when the response had no bytes, leaves listApps
                // untouched.
                if (!string.IsNullOrEmpty(response)) {
                    object obj;
                    var parsedResult = SimpleJson.SimpleJson.TryDeserializeObject(response, out obj);

                    if(parsedResult)
                    {
                        var json = obj as IDictionary<string, object>;
                        Util.Log("[AD_INSTALL_SNIFFER]  ERRORCODE\n" + json[AD_INSTALL_SNIFFER_Fields.ERRORCODE]);
                        Util.Log("[AD_INSTALL_SNIFFER]  ERRORMSG\n" + json[AD_INSTALL_SNIFFER_Fields.ERRORMSG]);
                        Util.Log("[AD_INSTALL_SNIFFER]  ARRAY_OF_APPS\n" + (json.ContainsKey(AD_INSTALL_SNIFFER_Fields.ARRAY_OF_APPS) ? json[AD_INSTALL_SNIFFER_Fields.ARRAY_OF_APPS] : null));

                        // Equals compares the stored object with the string "0", so this branch
                        // runs only when the JSON carries errorcode as the string "0", not as the
                        // number 0.
                        if (json[AD_INSTALL_SNIFFER_Fields.ERRORCODE].Equals(AD_INSTALL_SNIFFER_Fields.SUCCESS)) {
                            // The list is cleared only here, so it is replaced as a whole on
                            // success and kept as it was otherwise.
                            listApps.Clear();
                            var appsArray = json[AD_INSTALL_SNIFFER_Fields.ARRAY_OF_APPS] as JsonArray;
                            foreach(var app in appsArray)
                            {
                                // An array element that is not a JSON object becomes null after
                                // the cast and is still added.
                                var myApp = app as IDictionary<string, object>;
                                listApps.Add(myApp);
                            }
                        }
                    }
                }
            } 
        );
    }

    private static void GetAdSniffer(Action<string> callback)
    {
        Util.Log("[AD_INSTALL_SNIFFER] GetAdDNA");
        Coroutiner.StartCoroutine(SendGETRequest(
            BASE_URL,
            (responseStr) => {
                Util.Log("[NETWORK_HELPER] GetAdDNA Response - " + responseStr);
                if (callback != null) {
                    callback(responseStr);
                }
            })
        );
    }

    private static IEnumerator SendGETRequest(string url, Action<string> responseCallback)
    {
        // The parts are joined with no separator, so BASE_URL must end with a slash: it yields
        // BASE_URL + APP_BUNDLE_ID + ".json".
        var completeURL = string.Format("{0}{1}{2}", url, APP_BUNDLE_ID, FILE_EXTENDED);
        Util.Log("[NETWORK_HELPER] GET Request - " + completeURL);

        // Yields until the GET coroutine finishes, so the callback runs once the request has
        // completed.
        yield return Coroutiner.StartCoroutine(Util.ExecuteGetCommand(completeURL, (WWW www) =>
        {
            Util.Log("[NETWORK_HELPER] GET Response - " + www.url);
            if (responseCallback != null) {
                // A response with no bytes is passed on as null rather than as an empty string.
                responseCallback((www.bytes != null) ? Encoding.UTF8.GetString(www.bytes) : null);
            }
        })
        );
    }
}
