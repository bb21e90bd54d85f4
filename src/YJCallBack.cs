/*
 * Receives the results that the native payment calls send back by method name. PayResult parses
 * the JSON reply. On success it adds tips according to APaymentHelper.PayId, saves the total,
 * updates the tip counters in the UI and logs an analytics event; failure and cancel only show a
 * message.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class YJCallBack : MonoBehaviour {
	void AndroidDebug(string info){	
		Debug.Log(info);
	}

	void InitResult(string result){
		Debug.Log("------------initResult="+result);

	}

	void PayResult(string result){
		Debug.Log("------------PayResult="+result);
		
		SFJSONObject jsonObj = new SFJSONObject(result);
		string payResult = (string)jsonObj.get("result");
		string customParam = (string)jsonObj.get("customParams");
		if (APaymentHelper.PayResult.SUCCESS == payResult) {

            int tipCount = PlayerPrefs.GetInt("TipCount", 0);
            // Tips granted per product: 0 gives 2 and also marks the first-buy offer as bought, 1
            // gives 18, 2 gives 7, 3 gives 15 and 4 gives 46; any other id adds nothing but still
            // saves and reports success.
            switch (APaymentHelper.PayId)
            {
                case "1":
                    tipCount += 18;
                    Analytics.CustomEvent("purchase", new Dictionary<string, object>
                    {
                        {"id","1" }
                    });
                    break;
                case "2":
                    tipCount += 7;
                    Analytics.CustomEvent("purchase", new Dictionary<string, object>
                    {
                        {"id","2" }
                    });
                    break;
                case "3":
                    tipCount += 15;
                    Analytics.CustomEvent("purchase", new Dictionary<string, object>
                    {
                        {"id","3" }
                    });
                    break;
                case "4":
                    tipCount += 46;
                    Analytics.CustomEvent("purchase", new Dictionary<string, object>
                    {
                        {"id","4" }
                    });
                    break;
                case "0":
                    tipCount += 2;
                    PlayerPrefs.SetInt("BuyFirstProduct", 1);
                    // The store may not exist yet; in that case its Init reads BuyFirstProduct and
                    // hides the offer itself.
                    Window_Store store = WindowManager.Instance.GetWindow<Window_Store>(WindowName.Window_Store);
                    if (store != null)
                        store.m_FirstBuyGo.SetActive(false);
                    Analytics.CustomEvent("purchase", new Dictionary<string, object>
                    {
                        {"id","0" }
                    });
                    break;
            }
            PlayerPrefs.SetInt("TipCount", tipCount);
            UIRoot.Instance.m_HelpCountText.text = tipCount.ToString();
            // Also refreshes the open tips window's count, since that window reads TipCount only
            // when it opens.
            Window_Tips tip= WindowManager.Instance.GetWindow<Window_Tips>(WindowName.Window_Tips);
            if (tip != null)
                tip.m_TipCountText.text = tipCount.ToString();

            UIRoot.Instance.ShowFloatingText("购买成功！", true);
		}
		else if (APaymentHelper.PayResult.FAILURE == payResult) {
            UIRoot.Instance.ShowFloatingText("购买失败！", true);
        } else if(APaymentHelper.PayResult.CANCELED == payResult) {
            UIRoot.Instance.ShowFloatingText("取消购买！", true);
        }

        // Cleared after every reply, whatever the result, so a later reply without a new Pay
        // matches no product.
        APaymentHelper.PayId = string.Empty;
    }
}
