/*
 * Applies brick or steel state to every WallTrigger part, both on Start from isInvulnarable and
 * whenever SetState is called.
 */
using System.Collections.Generic;
using UnityEngine;

public class Wall : MonoBehaviour
{
    public bool isInvulnarable;
    public List<WallTrigger> parts = new List<WallTrigger>();

    void Start()
    {
        SetState(isInvulnarable);
    }

    public void SetState(bool isInvulnarable)
    {
        this.isInvulnarable = isInvulnarable;
        SelectSpriteBasedOnState(this.isInvulnarable);
    }

    private void SelectSpriteBasedOnState(bool isInvulnarable)
    {
        foreach (WallTrigger part in parts)
        {
            part.ChangeState(isInvulnarable);
        }
    }
}
