/*
 * Holds one inspector-assigned UIPanel reference; its Start and Update methods are empty.
 */
using UnityEngine;

public class PANTest : MonoBehaviour
{
	public UIPanel upListPanel;

	void Start() 
	{

	}

	void Update() 
	{

	}
}
