/*
 * Each frame, shows the akimbo SMG when the upgrade manager reports 1 and the single SMG when it
 * reports 0 or 2. Any other value leaves both as they are.
 */
using System;
using UnityEngine;

[Serializable]
public class SCRIPT_SMG_UPGRADE : MonoBehaviour
{
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public GameObject smgSingle;
    public GameObject smgAkimbo;
    public SCRIPT_SMG_UPGRADE()
    {
    }

    public virtual void Update()
    {
        if (this.upgradesManager.getSmgUpgrade() == 1)
        {
            this.smgAkimbo.SetActive(true);
            this.smgSingle.SetActive(false);
        }
        if (this.upgradesManager.getSmgUpgrade() != 0 && this.upgradesManager.getSmgUpgrade() != 2)
            return;
        this.smgAkimbo.SetActive(false);
        this.smgSingle.SetActive(true);
    }

    public virtual void Main()
    {
    }
}
