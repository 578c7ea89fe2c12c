using UnityEngine;
using EVP;

public class _CountCheck : MonoBehaviour {
	/// <summary>
	/// Shared by all instances: the net count of trigger overlaps, reset whenever any instance
	/// starts.
	/// </summary>
	public static int count;
	void Start () {
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		count++;
	}
	
	void OnTriggerExit(Collider other){
		count--;
	}
}
