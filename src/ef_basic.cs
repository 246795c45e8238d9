/*
 * del removes the object with DestroyAPS when isAps is set, and with Destroy otherwise.
 */
using UnityEngine;

public class ef_basic : MonoBehaviour
{
    public bool isAps = true;


    public void del()
    {
        if(isAps) {
            gameObject.DestroyAPS();
        } else {
            Destroy(gameObject);
        }
    }
}
