/*
 * Each frame compares this panel's alpha with the last frame's. On a rise it shows a Fader with
 * onClick; the Fader is cloned once from a scene Fader and drawn five depths below the panel. On a
 * fall it hides that Fader. m_visible keeps each Show and Hide to one call per change.
 */
using UnityEngine;

public class UIFader : MonoBehaviour
{
	public EventDelegate onClick;
	
	private UIPanel panel;
	private bool m_visible;
	private Fader fader;
	private float curAlpha;

	void Awake()
	{
		panel = GetComponent<UIPanel>();
	}

	void Update()
	{
		if (panel.alpha > curAlpha)
		{
			if (!m_visible)
			{
				m_visible = true;
				if (fader == null)
				{
					fader = Lib.AddObject(FindObjectOfType<Fader>(), transform.parent, true);
					fader.name = "Fader";
					fader.GetComponent<UIPanel>().depth = panel.depth - 5;
				}
				fader.Show(onClick);
			}
		}
		else
		if (panel.alpha < curAlpha)
		{
			if (m_visible)
			{
				m_visible = false;
				if (fader != null)
				{
					fader.Hide();
				}
			}
		}
		curAlpha = panel.alpha;
	}
}
