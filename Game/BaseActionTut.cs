/*
 * Base tutorial step: TutorialController hands itself in through Init, and subclasses override the
 * run check and action.
 */
using UnityEngine;

public class BaseActionTut : MonoBehaviour {
	protected TutorialController controller;

	public void Init(TutorialController _controller)
	{
		this.controller = _controller;
	}

	public virtual bool IsRunActionTut()
	{
		return false;
	}

	public virtual void RunAction()
	{
		
	}
}
