/*
 * Forwards each OnGUI pass to the Reporter on the same object, which does the drawing.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{
	private Reporter reporter;
	private void Awake()
	{
		this.reporter = gameObject.GetComponent<Reporter>();
	}

	private void OnGUI()
	{
		reporter.OnGUIDraw();
	}
}
