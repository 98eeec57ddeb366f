/*
 * Sends a scanned code and device values from MobileCtrl's shared instance to a server as a form
 * POST, then reports the result through a callback. getQRData packs its values into a JSON string,
 * places it in the form field "data" beside fixed fields, and starts the Post coroutine, which
 * needs this component to stay active until the reply arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using UnityEngine.Networking;

public class HttpUtils : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// status is -1 when the request itself fails; otherwise it is a status code taken from the
    /// server's JSON reply, and data carries a message.
    /// </summary>
    public delegate void ClickAction(int status, string data);

    public void getQRData(string qrcode, ClickAction callback)
    {
        string paramData = null;
        JsonData jsonData = new JsonData();
        jsonData["imei"] = MobileCtrl.ShareInstance().GetDevicesIMEI();
        jsonData["productSn"] = qrcode;
        jsonData["packageName"] = "com.example.ar.helloarcar";
        jsonData["devicesInfo"] = MobileCtrl.ShareInstance().GetDevicesInfo();

        paramData = jsonData.ToJson();

        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("seqId", "12334");
        dic.Add("protover", "12");
        dic.Add("sessionId", "erawre342532rfefwf");
        dic.Add("termId", "e4543tfesgrest4354352");
        dic.Add("termClass", "12");
        dic.Add("cliver", "123");
        dic.Add("data", paramData);

        StartCoroutine(Post("http://www.product-server.example:8081/rest/api/product/checkAndBindPlus?", dic, callback));
    }

    IEnumerator Post(string url, Dictionary<string, string> postData, ClickAction callback)
    {
        Debug.LogError("~~Post~~");
        WWWForm form = new WWWForm();

        foreach (KeyValuePair<string, string> post_arg in postData)
        {
            form.AddField(post_arg.Key,post_arg.Value);
        }
        WWW www = new WWW(url, form);
        // Yielding the WWW suspends the coroutine until the request finishes, so error and text
        // are only read after the response is complete.
        yield return www;
        if (www.error != null)
        {
            callback(-1, "error!!");
        }
        else
        {
            JsonData jsondata = JsonMapper.ToObject(www.text);
            int status = (int)jsondata["status"];

            // A top-level status of 1 defers to the nested data.status: only when both are 1 does
            // the callback get the success text, any other nested code is passed on with a fixed
            // error text, and any other top-level code is passed on with the server's errorDesc.
            if (status == 1)
            {
                int collectCode = (int)jsondata["data"]["status"];
                if (collectCode == 1)
                {
                    callback(collectCode, "qrcode ok!!");

                }
                else
                {
                    callback(collectCode, "error!!");
                }
            }
            else
            {
                string err_desc = (string)jsondata["errorDesc"];
                callback(status, err_desc);
            }
        }
    }
}
