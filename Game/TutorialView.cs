/*
 * Canvas view that places either a hand or a circle marker at a given position for tutorial steps.
 * Init hides both markers, and SetPositionTutorial moves and shows one of them. Hiding the view
 * through Show(false) also hides both, and SetUpCanvas assigns the camera the canvas renders with.
 * ActiveCirle and ActiveHand have empty bodies.
 */
using UnityEngine;

public class TutorialView : UICanvas
{
    [SerializeField]
    private Transform transCircle;
    [SerializeField]
    private Transform transHand;

    public TutorialView()
    {

    }
    public void SetPositionTutorial(Vector3 pos, bool isActiveHand)
    {
        // Only the chosen marker is touched and the other keeps its state, so Init or Show(false)
        // is needed to clear it.
        if (isActiveHand)
        {
            transHand.position = pos;
            transHand.gameObject.SetActive(true);

        }
        else
        {
            transCircle.position = pos;
            transCircle.gameObject.SetActive(true);
        }

    }
    
    public void Init()
    {
        transCircle.gameObject.SetActive(false);
        transHand.gameObject.SetActive(false);
    }

    public override void Show(bool _isShown, bool isShowAnimation = false)
    {
        base.Show(_isShown, isShowAnimation);
        if(!_isShown)
        {
            transHand.gameObject.SetActive(false);
            transCircle.gameObject.SetActive(false);

        }
    }
    public void SetUpCanvas(Camera mainCamera)
    {
        canvas.worldCamera = mainCamera;
    }

    public void ActiveCirle(bool isActive)
    {

    }
    public void ActiveHand(bool isActive)
    {

    }
}
