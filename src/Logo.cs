using UnityEngine;

/// <summary>
/// Caches the renderers of the first four children. This relies on the logo keeping at least four
/// children, in this order.
/// </summary>
public class Logo : MonoBehaviour {
	Renderer first;
	Renderer second;
	Renderer third;
	Renderer fourth;
	// Use this for initialization
	void Start () {
		first = gameObject.transform.GetChild(0).GetComponent<Renderer>() ;
		second = gameObject.transform.GetChild(1).GetComponent<Renderer>() ;
		third = gameObject.transform.GetChild(2).GetComponent<Renderer>() ;
		fourth = gameObject.transform.GetChild(3).GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
