/*
 * Lets other code switch this GameObject's attached Light on or off.
 */
using UnityEngine;

public class lightctrl : MonoBehaviour
{
    void Start()
    {
    }

    public void SwitchOnOff(bool _Status)
    {
        light.enabled = _Status;
    }

    void Update()
    {
    }
}
