/*
 * Declares a component with only an empty public constructor and no behaviour.
 */
using UnityEngine;

public class Scalingbuttons : MonoBehaviour
{
	public Scalingbuttons()
	{
	}
}
