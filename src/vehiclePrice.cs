/*
 * Copies the referenced price Text into this object's Text whenever enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class vehiclePrice : MonoBehaviour
{
    public Text price;

    void OnEnable()
    {
        gameObject.GetComponent<Text>().text = price.text;
    }
    void Update()
    {
    
    }
}
