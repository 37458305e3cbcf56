using UnityEngine;
using UnityEngine.UI;

public class SetCashScript : MonoBehaviour
{

	// Use this for initialization
	public void OnEnable ()
    {
        // Read only on enable, so the shown balance stays fixed while active.
        gameObject.GetComponent<Text>().text = CashHandlerScript.instance.GetVCash().ToString();
    }

    // Update is called once per frame
    void Update ()
    {
	
	}
}
