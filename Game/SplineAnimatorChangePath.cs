/*
 * Spline mover that runs through the level's paths in turn. UpdateSpline advances along the
 * current path; when it completes, a pause event is posted, and after one second the next path in
 * LevelController.listPath is loaded, wrapping to the first, and a resume event is posted. Paths
 * are built as Spline objects from point lists and cached in pathHas, so a repeated point list
 * reuses the same spline.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplineAnimatorChangePath : SplineAnimator
{
    public LevelController splines;
    public int currentSpline;
    public Spline path;

    public bool isStop;
    #region MOVE
    public List<Spline> pathHas = new List<Spline>();

    public override void UpdateSpline()
    {
        if (isStop)
        {
            return;
        }
        // passedTime is wrapped to 0..1 by wrapMode before sampling; a zero target is treated as
        // no position and leaves the object where it is.
        passedTime += Time.deltaTime * speed;
        target = path.GetPositionOnSpline(WrapValue(passedTime, 0f, 1f, wrapMode), this);

        if (target != Vector3.zero)
        {
            if (rotatiomEnemy != null)
            {
                // Adding 90 degrees to the travel angle turns the local down axis toward the
                // target; e.g. moving straight right gives atan2 0, so rotation 90.
                rotationZ = Mathf.Atan2(
                     target.y - transform.position.y,
                     target.x - transform.position.x) * Mathf.Rad2Deg + 90;
                rotatiomEnemy.rotation = Quaternion.Euler(0f, 0f, rotationZ);
            }
            transform.position = target;
        }
    }

    public override void CompletePath()
    {
        // isComplete stops repeated calls from starting several path switches during the
        // one-second wait.
        if (!isComplete)
        {
            this.PostEvent(EventID.SplineAnimatorChangePath_PauseMove);
            StartCoroutine(NextpathSetUp());
            isComplete = true;
        }
    }

    public IEnumerator NextpathSetUp()
    {
        yield return new WaitForSeconds(1);
        currentSpline++;
        if (currentSpline >= splines.listPath.Count)
        {
            currentSpline = 0;
        }
        InitPath(splines.listPath[currentSpline].listPos);

        passedTime = 0;
        this.PostEvent(EventID.SplineAnimatorChangePath_ResumeMove);
        isComplete = false;
    }

    public Spline InitPath(List<Vector3> listPos)
    {
        path = CreatePath(listPos);
        path.gameObject.SetActive(true);
        return path;
    }


    Spline CreatePath(List<Vector3> listPos)
    {
        bool isNew = true;
        for (int i = 0; i < pathHas.Count; i++)
        {
            isNew = true;
            if (pathHas[i].splineNodesTransform.Length != listPos.Count)
            {
                continue;
            }
            for (int j = 0; j < pathHas[i].splineNodesTransform.Length; j++)
            {
                // Cached nodes are compared by world position; they were placed by localPosition
                // under a parentless root at the origin, so these match listPos unless the root is
                // moved.
                if (pathHas[i].splineNodesTransform[j].position != listPos[j])
                {
                    isNew = false;
                    break;
                }
            }
            if (isNew)
            {
                return pathHas[i];
            }
        }

        GameObject goPath = new GameObject();
        goPath.name = "path Z1";
        goPath.SetActive(false);
        Spline pathScript = goPath.AddComponent<Spline>();
        pathScript.nodeMode = Spline.ControlNodeMode.UseArray;

        int lenght = listPos.Count;
        pathScript.splineNodesTransform = new Transform[lenght];
        for (int i = 0; i < lenght; i++)
        {
            GameObject goPoint = new GameObject();
            goPoint.transform.parent = pathScript.transform;
            goPoint.transform.localPosition = listPos[i];
            pathScript.splineNodesTransform[i] = goPoint.transform;
        }
        pathHas.Add(pathScript);
        return pathScript;
    }
    #endregion MOVE
}
