/*
 * Gates the car each frame on the EnableControls preference: 0 disables the CarControl script and
 * freezes the rigidbody, 1 enables it and releases all constraints.
 */
using UnityEngine;
[System.Serializable]
public class CarControlsEnabling : MonoBehaviour
{
    public CarControl carControls;

    public virtual void  Start (){
        carControls.enabled = false;
    }
    
    public virtual void  Update (){
        // Any value other than 0 or 1 leaves the current state untouched.
        if (PlayerPrefs.GetInt("EnableControls") == 0)
        {
            carControls.enabled = false;
            gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
    
        else if (PlayerPrefs.GetInt("EnableControls") == 1)
        {
            carControls.enabled = true;
            gameObject.rigidbody.constraints = RigidbodyConstraints.None;
        }
    }
}
