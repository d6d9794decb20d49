using UnityEngine;
using System.IO;

public class Reader : MonoBehaviour
{

	public string Path;

	// Use this for initialization
	void Start()
	{
		// The split is on commas only, so line breaks stay inside cells. The file needs at least
		// four values.
		string[] cells = File.ReadAllText(Path).Split(new char[]{ ',' });
		Debug.Log("The first row values are:" + cells[2] + "," + cells[3]);
	}

	// Update is called once per frame
	void Update()
	{

	}
}
