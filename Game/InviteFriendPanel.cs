using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Descriptions: Provides facilities for player to send invitations to all his/her friends with Facebook.
/// </summary>
public class InviteFriendPanel : MonoBehaviour
{
    /// <summary>
    /// Represent for the content that includes all friends, which can be invited by player.
    /// </summary>
    public Transform transContents;
    /// <summary>
    /// Represent for the element friend that needs to be invited.
    /// </summary>
    public ElementFriendInvite elementFriendInvite;
    /// <summary>
    /// Represent for the button that will call an invitation to Facebook.
    /// </summary>
    [SerializeField] Button btnInvite;
    /// <summary>
    /// Represent for the toggle that used to count the number of elements has to be invited.
    /// </summary>
    [SerializeField] Toggle toggleSelectAll;
    /// <summary>
    /// Represent for the list that stores all elements which need to be invited. 
    /// </summary>
    private List<ElementFriendInvite> listElementFriendInvite = new List<ElementFriendInvite>();
    /// <summary>
    /// Represent for the list that stores all IDs of friends who are selected to be invited.
    /// </summary>
    private List<string> listIdUserInvite = new List<string>();

    /// <summary>
    /// Listeners are added in Start, so a Toggle change made before the first frame does not reach
    /// the elements.
    /// </summary>
    private void Start()
    {
        //Assigns button click event method.
        btnInvite.onClick.AddListener(OnClickInviteFriend);
        // The lambda ignores the new value and reads toggleSelectAll.isOn again, which is the same
        // state at that point.
        toggleSelectAll.onValueChanged.AddListener((change) => ToggleValueChanged(toggleSelectAll));
    }

    /// <summary>
    /// Shows the element of the friend.
    /// </summary>
    /// <param name="listFriends">List friends.</param>
    public void ShowFriendInvite(List<AlroRex.Sdk.Helper.FacebookHelper.FbUserInfo> listFriends)
    {
        //The number of friend currently.
        int count = listFriends.Count;
        // The invite controls are shown again here because DisableAllElement hides them.
        btnInvite.gameObject.SetActive(true);
        toggleSelectAll.gameObject.SetActive(true);
        //in case of list element friend has contained some elements before. 
        if (listElementFriendInvite.Count > 0)
        {
            //loop for handle quantity of elements
            for (int i = 0; i < count; i++)
            {
                ElementFriendInvite element;
                // Pooled elements are reused in order and new ones are only made once the pool
                // runs out, so the list only grows.
                if (i < listElementFriendInvite.Count)
                {
                    element = listElementFriendInvite[i];
                }
                else
                {
                    element = Instantiate(elementFriendInvite, transContents);
                    listElementFriendInvite.Add(element);
                }
                // Reused elements get new data but keep their earlier selection state.
                element.SetInfo(listFriends[i].Name, listFriends[i].ProfileImageURL, listFriends[i].Id);
                //Active element invite friend.
                element.gameObject.SetActive(true);
            }
        }
        else
        {
            // The pool is empty here, so every friend needs a new element. Fresh instances keep
            // the prefab's active state.
            for (int i = 0; i < count; i++)
            {
                //Create new element invite friend 
                ElementFriendInvite element = Instantiate(elementFriendInvite, transContents);;
                element.SetInfo(listFriends[i].Name, listFriends[i].ProfileImageURL, listFriends[i].Id);
                //Add this element to the list.
                listElementFriendInvite.Add(element);
            }
        }
    }
    /// <summary>
    /// Invisible button all of elements.
    /// </summary>
    public void DisableAllElement()
    {
        // Elements are hidden rather than destroyed so that ShowFriendInvite can reuse them.
        for (int i = 0; i < listElementFriendInvite.Count; i++)
        {
            listElementFriendInvite[i].gameObject.SetActive(false);
        }
        btnInvite.gameObject.SetActive(false);
        toggleSelectAll.gameObject.SetActive(false);
    }
   

    /// <summary>
    /// On click this button to invite friends with Facebook.
    /// </summary>
    void OnClickInviteFriend()
    {
        // The list is rebuilt on every click, so earlier selections are never sent twice. With
        // nothing selected, an empty list is still passed on.
        listIdUserInvite.Clear();
        // Hidden pooled elements are included, so a stale selection on one would still be sent.
        for (int i = 0; i < listElementFriendInvite.Count; i++)
        {
            //In case of element has selected before.
            if (listElementFriendInvite[i].GetSelected())
            {
                //Add ID of this friends into list for later call invite friend for this ID with Facebook.
                listIdUserInvite.Add(listElementFriendInvite[i].GetIdUser());
            }
        }

        Singleton<GameManager>.Instance.facebookController.InviteFriends(listIdUserInvite);
    }
    /// <summary>
    /// Set event listener on value change of toggle select all.
    /// </summary>
    /// <param name="toggle">Toggle.</param>
    void ToggleValueChanged(Toggle toggle)
    {
        //loop for handle quantity all elements have to change same as select all.
        for (int i = 0; i < listElementFriendInvite.Count; i++)
        {
            //Set select status for each element same status for select all.
            listElementFriendInvite[i].SetSelectInvite(toggle.isOn);
        }
    }
}
