/*
 * Reports a view-state warning whenever any listed target is inactive, offering an "Activate"
 * action that switches every target on.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils.ExclusiveViewStates;

public class NeedToBeActive : MonoBehaviour, IWithViewStateWarning
{
    public List<GameObject> Targets;

    public ViewStateWarning GetViewStateWarning()
    {
        // An empty list yields no warning, which also keeps Targets[0] below from being read.
        if (Targets.Count == 0)
            return null;

        var allActive = true;
        foreach (var target in Targets)
        {
            // activeSelf is the object's own flag, ignoring inactive parents.
            if (!target.activeSelf)
            {
                allActive = false;
                break;
            }
        }

        if (allActive)
            return null;

        // One target named Panel gives "Panel must be active"; three give "3 objects must be
        // active".
        return new ViewStateWarning(
            (Targets.Count == 1 ? Targets[0].name : string.Empty + Targets.Count + " objects") + " must be active",
            Targets[0],
            "Activate",
            () =>
            {
                foreach (var target in Targets)
                {
                    target.SetActive(true);
                }
            }
        );
    }
}
