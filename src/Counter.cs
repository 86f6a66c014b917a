/*
 * On start, resets timing to 4 and enables the Car component; the per-frame update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Counter : MonoBehaviour {
    
	public CarControl Car;
    public CarControl Pouche;
	public CarControl Audi;
	private Vector3 TexScale;
	public  float timing = 4;
	public AudioClip[] clip;
	
	public virtual void Start () 
	{
			timing =4;
            Car.enabled = true;
	}

	public virtual void Update () 
	{
		
	}

}
