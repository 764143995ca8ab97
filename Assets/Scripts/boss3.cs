/*
 * Drives a boss enemy that descends into view, patrols sideways and fires bullet volleys whose
 * pattern escalates as its life drops. init must run before the first Update, because it stores
 * the background instance and creates the shadow and life bar that Update and hit move. Update
 * handles movement, the shot countdown and the hit-flash fade. hit lowers life, redraws the bar
 * and raises shootPhase. kill, guarded by dead, pays out coins on defeat and removes the boss,
 * shadow and bar.
 */
using System;
using UnityEngine;

[Serializable]
public class boss3 : MonoBehaviour
{
    public Transform nBullet;
    public Transform nShadow;
    public Transform nExplo;
    public Transform nCoin;
    public Transform bBar;
    public AudioClip hitSnd;
    public AudioClip dieSnd;
    public AudioClip shotSnd;
    public Transform newBullet;

    private background mainClass;
    private Transform myShadow;
    private float speed = 2f;
    private float maxLife = 480000f;
    /// <summary>
    /// Starts equal to maxLife, so the bar begins at full width; only hit lowers it.
    /// </summary>
    private float mylife = 480000f;
    /// <summary>
    /// Hit-flash strength, set to 50 by hit and faded in Update.
    /// </summary>
    private float brillo = 0f;
    private float myAngle = 0f;
    /// <summary>
    /// Set once by kill so a second kill call does nothing.
    /// </summary>
    private byte dead = 0;
    private int cexp = 9000;
    private int dir = 1;
    private int arrived = 0;
    /// <summary>
    /// 1 to 3; only raised by hit as life crosses thresholds.
    /// </summary>
    private int shootPhase = 1;
    private int shootTimer = 0;
    private Transform bossBar;
    /// <summary>
    /// Starts at -35 and is stepped every volley to sweep the side guns across a fan of angles.
    /// </summary>
    private int shootAngle = -35;

    public void Start()
    {
    }

    public void init(background mainInstance)
    {
        transform.Rotate(new Vector3(90, 180, 0));
        transform.Rotate(new Vector3(0f, 0f, 180f), Space.World);
        mainClass = mainInstance;
        transform.position = new Vector3(0, transform.position.y, transform.position.z);
        transform.position = new Vector3(transform.position.x, 700, transform.position.z);
        // The shadow sits 30 units right of and 30 below the boss; Update keeps that offset every
        // frame.
        myShadow = (Transform)Instantiate(nShadow, new Vector3(transform.position.x + 30, transform.position.y - 30, 0.5f), transform.rotation);
        myShadow.GetComponent<shadow>().init(56);
        bossBar = (Transform)Instantiate(bBar, new Vector3(0, -446, -2), transform.rotation);
    }

    public void Update()
    {
        // While paused, nothing moves, fires or fades.
        if (background.gPaused == 1) return;

        // kill(0) removes the boss without coins or winGame.
        if (mainClass.gameEnd == 1) kill(0);

        if (arrived == 0)
        {
            // Moves a fixed step per Update, so speed depends on frame rate.
            transform.position = new Vector3(transform.position.x, transform.position.y - speed, transform.position.z);
            // Entry ends at y 300, after the 400-unit descent from 700; the patrol then starts.
            if (transform.position.y <= 300) arrived = 1;
        }
        else
        {
            if (dir == 1)
            {
                transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
                // Bounces between x -175 and 175, 2 units per frame.
                if (transform.position.x <= -175) dir = 2;
            }
            else
            {
                transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
                if (transform.position.x >= 175) dir = 1;
            }
        }

        // Volleys start during the entry descent as well.
        if (shootTimer == 0)
        {
            if (shootPhase == 1)
            {
                // Reset to 20, so a volley fires every 21 Updates: 20 decrements, then one firing
                // frame.
                shootTimer = 20;
                // With the angle cycling -35, -25, ..., 35 in steps of 10, only -25 and 25 pass,
                // so the centre gun fires in 2 of every 8 volleys.
                if (shootAngle % 25 == 0)
                {
                    newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x, transform.position.y - 60, transform.position.z + 0.1f), Quaternion.identity);
                    newBullet.GetComponent<bullet>().init(4, 0, 1, 35);
                }

                shootAngle += 10;
                // Past 35 wraps to -35, restarting the sweep.
                if (shootAngle > 35) shootAngle = -35;

                // The left and right guns use mirrored angle offsets, +5 and -5.
                newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x - 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                newBullet.GetComponent<bullet>().init(5, shootAngle + 5, 1, 25);

                newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x + 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                newBullet.GetComponent<bullet>().init(5, shootAngle - 5, 1, 25);

                if (musicScript.muted == 0) AudioSource.PlayClipAtPoint(shotSnd, Camera.main.transform.position);
            }
            else if (shootPhase == 2)
            {
                // A volley every 16 Updates.
                shootTimer = 15;
                if (shootAngle % 25 == 0)
                {
                    newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x, transform.position.y - 60, transform.position.z + 0.1f), Quaternion.identity);
                    newBullet.GetComponent<bullet>().init(7, 0, 1, 55);
                }

                shootAngle += 10;
                if (shootAngle > 35) shootAngle = -35;

                newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x - 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                newBullet.GetComponent<bullet>().init(6, shootAngle + 15, 1, 45);

                newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x + 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                newBullet.GetComponent<bullet>().init(6, shootAngle - 15, 1, 45);

                if (musicScript.muted == 0) AudioSource.PlayClipAtPoint(shotSnd, Camera.main.transform.position);
            }
            else if (shootPhase == 3)
            {
                // A volley every 6 Updates.
                shootTimer = 5;
                if (shootAngle % 25 == 0)
                {
                    newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x, transform.position.y - 60, transform.position.z + 0.1f), Quaternion.identity);
                    newBullet.GetComponent<bullet>().init(8, 0, 1, 55);
                }

                // Steps of 5 on values left at odd multiples of 5 by phases 1 and 2 make the angle
                // alternate between multiples of 10 and not.
                shootAngle += 5;
                if (shootAngle > 45) shootAngle = -45;
                // So the sweeping pair fires only on every other volley, while the fixed ±25 pair
                // below fires on every one.
                if (shootAngle % 10 == 0)
                {
                    newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x - 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                    newBullet.GetComponent<bullet>().init(9, shootAngle + 15, 1, 35);

                    newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x + 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                    newBullet.GetComponent<bullet>().init(9, shootAngle - 15, 1, 35);
                }

                newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x - 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                newBullet.GetComponent<bullet>().init(3, -25, 1, 25);

                newBullet = (Transform)Instantiate(nBullet, new Vector3(transform.position.x + 130, transform.position.y - 160, transform.position.z + 0.1f), Quaternion.identity);
                newBullet.GetComponent<bullet>().init(3, 25, 1, 25);

                if (musicScript.muted == 0) AudioSource.PlayClipAtPoint(shotSnd, Camera.main.transform.position);
            }
        }
        else
        {
            // Counts down only while no volley fires.
            shootTimer--;
        }

        myShadow.position = new Vector3(transform.position.x + 30, transform.position.y - 30, 0.5f);
        myShadow.rotation = transform.rotation;

        if (brillo > 0)
        {
            // Fades from 50 in steps of 7, reaching 0 on the eighth frame.
            brillo = brillo - 7;
            if (brillo < 0) brillo = 0;
            // Picks a column of an 8-column texture strip. For example, brillo 43 gives Round(4.3)
            // = 4 and an offset of 0.5. Brillo 0 gives offset 0.
            renderer.material.mainTextureOffset = new Vector2(Mathf.Round(brillo / 10) / 8, 0);
        }
    }

    public void hit(int dmg, int effect)
    {
        mylife = mylife - dmg;
        if (musicScript.muted == 0) AudioSource.PlayClipAtPoint(hitSnd, Camera.main.transform.position);
        // Full flash: offset 1 shows the brightest frame until Update fades it.
        brillo = 50;
        renderer.material.mainTextureOffset = new Vector2(1, 0);

        // Slides the bar left in proportion to life lost. Full life gives x 0, 240000 gives -320,
        // and 0 gives -640.
        int newx = -640 + Mathf.RoundToInt(640 * (mylife / maxLife));
        bossBar.position = new Vector3(newx, bossBar.position.y, bossBar.position.z);

        // Both kill paths need dead to be 0, so repeated hits after death pay no extra coins.
        if (mylife <= 0) kill(1);
        // Phase checks follow in order, so a hit that drops life below 93000 in one step ends in
        // phase 3.
        if (mylife < 187000) shootPhase = 2;
        if (mylife < 93000) shootPhase = 3;
    }

    public void kill(byte k)
    {
        if (dead == 0)
        {
            dead = 1;
            if (k == 1)
            {
                if (musicScript.muted == 0) AudioSource.PlayClipAtPoint(dieSnd, Camera.main.transform.position);
                Instantiate(nExplo, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.rotation);
                // cexp / 2 is integer division (4500), so the total value is drawn between 4500
                // and 9000.
                int coins = (int)UnityEngine.Random.Range(Mathf.Round(cexp / 2), cexp);
                int multi = 1;
                // Groups the total into at most 20 coins of greater worth. For example, 6000
                // becomes 1500 coins ×4, then 500 ×12, 166 ×36, 55 ×108 and 18 ×324.
                if (coins > 15) { coins = Mathf.RoundToInt(coins / 4); multi = 4; }
                while (coins > 20) { coins = Mathf.RoundToInt(coins / 3); multi *= 3; }
                for (int i = 0; i < coins; i++)
                {
                    Transform newCoin = (Transform)Instantiate(nCoin, new Vector3(transform.position.x, transform.position.y, 0.01f), transform.rotation);
                    newCoin.GetComponent<coin>().init(mainClass, multi);
                }
                mainClass.winGame();
            }
            // Runs for both k values.
            myShadow.GetComponent<shadow>().kill();
            Destroy(bossBar.gameObject);
            Destroy(gameObject);
            Destroy(this);
        }
    }

    public void OnTriggerStay(Collider myTrigger)
    {
        // Unity names spawned copies "<name>(Clone)". Contact therefore hurts the hero by 1 on
        // every physics step while they overlap.
        if (myTrigger.gameObject.name == "heroC(Clone)") myTrigger.gameObject.GetComponent<heroe>().hit(1);
    }
}
