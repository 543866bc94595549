// Stand-in for the ad service (banner and interstitial), which is not on these machines:
// nothing is shown; each request is printed and recorded in order.
using System.Collections.Generic;
using UnityEngine;

public class AdManager_Script : MonoBehaviour {

    public List<string> requests = new List<string>();

    public void Show_Banner() { Ask("Show_Banner"); }

    public void Hide_Banner() { Ask("Hide_Banner"); }

    public void Show_Inter() { Ask("Show_Inter"); }

    void Ask(string request)
    {
        requests.Add(request);
        print("Anúncio: " + request);
    }

}
