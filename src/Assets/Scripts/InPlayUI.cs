/*
 * In-play window; it relies on WindowUI alone to open and close its panel on window changes.
 */
using UnityEngine;

public class InPlayUI : WindowUI
{
    public override void Awake()
    {
        base.Awake();
    }
    public override void Start()
    {
        base.Start();
    }
}
