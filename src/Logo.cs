using UnityEngine;

/// <summary>
/// Caches the renderers of the first four children. This relies on the logo keeping at least four
/// children, in this order.
/// </summary>
public class Logo : MonoBehaviour {
	Renderer first;
	Renderer sec;
	Renderer th;
	Renderer fo;
	// Use this for initialization
	void Start () {
		first = gameObject.transform.GetChild(0).GetComponent<Renderer>() ;
		sec = gameObject.transform.GetChild(1).GetComponent<Renderer>() ;
		th = gameObject.transform.GetChild(2).GetComponent<Renderer>() ;
		fo = gameObject.transform.GetChild(3).GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

	}
}
