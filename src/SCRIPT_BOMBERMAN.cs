/*
 * Drives a held-key spell that spends mana and one dynamite ammo to throw a bomb rigidbody. Update
 * refreshes two mana sliders each frame, checks the key and that no pause or menu is open, and
 * starts MagicFunction only while the shared SCRIPT_PLAYER_SYSTEM.canUseMagic flag is set. The
 * coroutine clears that flag, plays sound and muzzle light, then steps through spell sprites and
 * calls UsingMagic on the third one to pay the cost and launch the bomb. Update sets the flag
 * again only when usingMagic is false and mana remains.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SCRIPT_BOMBERMAN : MonoBehaviour
{
    [Header("Magic Properties")] public GameObject weapons;
    public AudioSource audioSource;
    private float downTime = 0f;
    public SCRIPT_MUZZLEFLASH magicLight;
    public Transform MagicSpellOrigin;
    public GameObject MagicSpellParticle;
    public Sprite spriteNone;
    public Sprite[] MagicSpell3;
    public Rigidbody standardDynamite;
    public Rigidbody proxBomb;
    public Rigidbody fragGrenade;
    public AudioClip magic3;
    public bool usingMagic;
    public bool canUseMagic;
    public SCRIPT_MANAGER_ROADMAP roadmapManager;
    public SCRIPT_MANAGER_UPGRADES upgradesManager;
    public SCRIPT_MANAGER_SPELLS spellsManager;
    
    public GameObject spellUsageSliders;
    public Slider spellUsageSliderLeft;
    public Slider spellUsageSliderRight;
    public float leftValue;
    public float rightValue;


    public virtual void Update()
    {
        spellUsageSliderRight.minValue = 0;
        spellUsageSliderRight.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
        // The right slider shows mana already spent: with maxMana 100 and mana 70 it reads 30.
        rightValue = SCRIPT_PLAYER_SYSTEM.maxMana -
                     SCRIPT_PLAYER_SYSTEM.mana;
        spellUsageSliderRight.value = rightValue;


        spellUsageSliderLeft.minValue = 0;
        spellUsageSliderLeft.maxValue = SCRIPT_PLAYER_SYSTEM.maxMana;
        // The left slider shows mana left after one more cast: with mana 70 and a cost of 25 it
        // reads 45.
        leftValue = SCRIPT_PLAYER_SYSTEM.mana - spellsManager.getBombermanManaCost();
        spellUsageSliderLeft.value = leftValue;

        if (hardInput.GetKey("UseMagic") != 0 &&
            SCRIPT_PLAYER_SYSTEM.dead == false &&
            SCRIPT_PLAYER_SYSTEM.mana >= spellsManager.getBombermanManaCost() &&
            SCRIPT_PLAYER_SYSTEM.dynamiteAmmo > 0 &&
            SCRIPT_PLAYER_SYSTEM.paused == false &&
            SCRIPT_PLAYER_SYSTEM.statsOpened == false &&
            spellsManager.getSpellsOpened() == false &&
            roadmapManager.getRoadmapOpened() == false &&
            upgradesManager.getUpgradesOpened() == false
        )
        {
            downTime += Time.deltaTime * 1f;
            usingMagic = true;
            // Because the coroutine clears this flag, holding the key does not start a new
            // coroutine every frame.
            if (SCRIPT_PLAYER_SYSTEM.canUseMagic)
                StartCoroutine(MagicFunction());
        }

        // Releasing the key or running out of mana ends the spell and resets the hold timer.
        if (SCRIPT_PLAYER_SYSTEM.mana <= 0 || hardInput.GetKeyUp("UseMagic"))
        {
            usingMagic = false;
            downTime = 0f;
        }

        if (usingMagic)
            weapons.SetActive(false);
        else
        {
            // Outside a spell, the idle sprite and the weapons come back.
            GetComponent<SpriteRenderer>().sprite = spriteNone;
            weapons.SetActive(true);
            if (SCRIPT_PLAYER_SYSTEM.mana > 0)
                SCRIPT_PLAYER_SYSTEM.canUseMagic = true;
        }
    }

    public virtual IEnumerator MagicFunction()
    {
        SCRIPT_PLAYER_SYSTEM.canUseMagic = false;
        audioSource.pitch = Random.Range(0.9f, 1.1f);
        audioSource.PlayOneShot(magic3);
        yield return new WaitForSeconds(0.1f);
        magicLight.PlayMuzzle();

        int i = 0;
        // Each sprite frame lasts 0.03 seconds. Releasing the key breaks the loop, so a release
        // before index 2 throws nothing and costs nothing.
        while (i < MagicSpell3.Length)
        {
            if (hardInput.GetKey("UseMagic") != 0)
            {
                GetComponent<SpriteRenderer>().sprite = MagicSpell3[i];
                // A throw needs MagicSpell3 to have at least three sprites.
                if (i == 2)
                    UsingMagic();
            }
            else
                break;

            yield return new WaitForSeconds(0.03f);
            i++;
        }
    }

    public virtual void UsingMagic()
    {
        if (MagicSpellParticle != null)
            Instantiate(MagicSpellParticle, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
        SCRIPT_PLAYER_SYSTEM.mana -= spellsManager.getBombermanManaCost();
        SCRIPT_PLAYER_SYSTEM.dynamiteAmmo -= 1;
        Rigidbody bullObject = null;
        // Upgrade level 0 throws standard dynamite, 1 throws a frag grenade and 2 throws a
        // proximity bomb.
        if (upgradesManager.getDynamiteUpgrade() == 0)
        {
            bullObject = Instantiate(standardDynamite, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
        }
        else if (upgradesManager.getDynamiteUpgrade() == 2)
        {
            bullObject = Instantiate(proxBomb, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
        }
        else if (upgradesManager.getDynamiteUpgrade() == 1)
        {
            bullObject = Instantiate(fragGrenade, MagicSpellOrigin.position, MagicSpellOrigin.rotation);
        }

        // The bomb leaves at 30 units per second along the origin's forward axis.
        bullObject.velocity = MagicSpellOrigin.forward * 30;
        usingMagic = false;
    }


    public virtual void OnEnable()
    {
        // Enabling the spell shows its sliders and resets the muzzle light.
        spellUsageSliders.SetActive(true);
        magicLight.ResetMuzzle();
    }
}
