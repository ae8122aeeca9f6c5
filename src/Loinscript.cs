/*
 * Drives one enemy that attacks the object in Target and reacts to bullets, sharing game state
 * through gui_script's static fields. Every frame Update measures the truncated distance to Target
 * and calls Attack, which finds any Bullet-tagged object again, plays the claw combo inside 30
 * units, and inside 6 units drains gui_script.HEALTH through Dam and plays Target's sound through
 * audioplay. A bullet passing within 10 units starts a one-time chase toward Target. Bullet hits
 * on the collider lead to a hit reaction, then death and a score point. Most methods do nothing
 * while gui_script.stopescene is true.
 */
using UnityEngine;

[System.Serializable]
public class Loinscript
        : MonoBehaviour
{
        /// <summary>
        /// Number of Bullet collisions so far; only the exact values 1 and 2 trigger anything, so
        /// any later hit is ignored.
        /// </summary>
        public int count;
        public Transform Target;
        public int Distanc;
        public Texture tex;
        /// <summary>
        /// Set by Attack at claw range and never cleared in this class; while it is true, OnGUI
        /// covers the whole screen with tex.
        /// </summary>
        public bool kill1;
        /// <summary>
        /// Truncated distance to the last bullet found. Update refreshes it only while bullet is
        /// non-null, and devalue keeps setting it back to 100, so a distance from a bullet that is
        /// gone does not linger.
        /// </summary>
        public int DistBull;
        public GameObject bullet;
        /// <summary>
        /// Set when a bullet first passes close. While true, Update pulls the enemy toward Target,
        /// and the second hit clears it to stop that pull.
        /// </summary>
        public bool dead;
        public int i;
        /// <summary>
        /// Never reset, so the near-bullet reaction in Update happens at most once per enemy.
        /// </summary>
        public bool Active;
        /// <summary>
        /// Time.time of the last damage tick (delay) and last sound (adelay). The value 0 means not
        /// yet armed; Dam and audioplay use these as throttles.
        /// </summary>
        public float delay;
        public float adelay;


        public virtual void Start()
        {
                // devalue only starts if pauseGame.p is false at Start; otherwise nothing here
                // resets DistBull to 100.
                if (!pauseGame.p)
                {
                        InvokeRepeating("devalue", 0, 0.02f);
                }
        }

        public virtual void Update()
        {
                if (dead == true)
                {
                        transform.LookAt(Target);
                        // Moves 5 units per second straight at Target. This runs apart from the
                        // Running invokes, which add their own forward movement on top.
                        transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime * 5);
                }
                if (gui_script.stopescene == false)
                {
                        // The cast truncates, so 5.9 units becomes 5 and the "< 6" test in Attack
                        // fires for any true distance under 6.
                        Distanc = (int)Vector3.Distance(Target.position, transform.position);
                        // Attack must run first because it refreshes the bullet field that the
                        // next line reads.
                        Attack();
                        if (bullet)
                                DistBull = (int)Vector3.Distance(bullet.transform.position, transform.position);
                        // Example: a bullet 8 units away, first time seen. This cancels both walk
                        // chains, schedules Walk_To_Player2 in 2 s and sets dead, so the pull
                        // toward Target starts this frame.
                        if (DistBull < 10 && dead == false && Active == false)
                        {
                                Active = true;
                                CancelInvoke("Running");
                                CancelInvoke("Walk_To_Player");
                                Invoke("Walk_To_Player2", 2);
                                dead = true;
                        }
                }
        }
        public virtual void OnCollisionEnter(Collision collision)
        {
                if (gui_script.stopescene == false)
                {
                        if (collision.other.tag == "Bullet")
                        {
                                print("bullet");
                                count++;
                                // First hit: the chase chain is cancelled, getHit plays, and
                                // walking resumes after 1 s through Walk_To_Player, which uses
                                // Running rather than Running2.
                                if (count == 1)
                                {
                                        CancelInvoke("Walk_To_Player2");
                                        CancelInvoke("Running2");
                                        GetComponent<Animation>().Play("getHit", PlayMode.StopAll);
                                        Invoke("Walk_To_Player", 1);
                                }
                                else
                                {
                                        if (count == 2)
                                        {
                                                // Second hit: clearing dead stops Update's pull and
                                                // the score goes up toward gui_script.targetscore.
                                                // Every invoke chain is cancelled so nothing moves
                                                // the corpse during the 4 s before destruction.
                                                dead = false;
                                                gui_script.currentscore++;
                                                CancelInvoke("Attack");
                                                CancelInvoke("Running");
                                                CancelInvoke("Walk_To_Player");
                                                CancelInvoke("Walk_To_Player2");
                                                CancelInvoke("Running2");
                                                GetComponent<Animation>().Play("death", PlayMode.StopAll);
                                                Destroy(gameObject, 4);
                                        }
                                }
                        }
                }
        }
        public virtual void Walk_To_Player()
        {
                if (gui_script.stopescene == false)
                {
                        transform.LookAt(Target);
                        // The float offset is truncated toward zero (7.8 becomes 7, -3.6 becomes
                        // -3), giving a whole-unit side step between -10 and 10. It is applied to
                        // world x only.
                        i = (int)Random.Range(-10f, 10f);
                        Vector3 newPosition = transform.position;
                        newPosition.x = transform.position.x + i;
                        transform.position = newPosition;
                        GetComponent<Animation>().Play("run", PlayMode.StopAll);
                        // Running fires every 0.03 s along the local forward that LookAt just
                        // aimed at Target, until Attack, a hit or death cancels it.
                        InvokeRepeating("Running", 0, 0.03f);
                }
        }
        public virtual void Walk_To_Player2()
        {
                if (gui_script.stopescene == false)
                {
                        transform.LookAt(Target);
                        i = (int)Random.Range(-10f, 10f);
                        Vector3 newPosition = transform.position;
                        newPosition.x = transform.position.x + i;
                        transform.position = newPosition;
                        GetComponent<Animation>().Play("run", PlayMode.StopAll);
                        // Uses Running2, a separate chain, so the first hit can cancel this chase
                        // without touching Running.
                        InvokeRepeating("Running2", 0, 0.03f);
                }
        }
        public virtual void Running()
        {
                if (gui_script.stopescene == false)
                {
                        transform.Translate(Vector3.forward * Time.deltaTime * 5);
                }
        }
        public virtual void Running2()
        {
                if (gui_script.stopescene == false)
                        transform.Translate(Vector3.forward * Time.deltaTime * 5);
        }
        public virtual void Attack()
        {
                if (gui_script.stopescene == false)
                {
                        // Searched again every frame; bullet becomes null when no Bullet-tagged
                        // object exists, which makes Update skip the DistBull refresh.
                        bullet = GameObject.FindGameObjectWithTag("Bullet");
                        if (Distanc < 30)
                        {
                                // Schedules animat instead of playing directly. Within 6 units the
                                // CancelInvoke below removes it in the same frame. Between 6 and
                                // 30 units, say 12, animat plays the combo.
                                Invoke("animat", 0);
                                if (Distanc < 6)
                                {
                                        GetComponent<Animation>().Play("clawsAttackCombo", PlayMode.StopAll);
                                        // Dam and audioplay are called on every frame in range,
                                        // but each throttles itself.
                                        Dam();
                                        audioplay();
                                        CancelInvoke("animat");
                                        CancelInvoke("Running");
                                        CancelInvoke("Running2");
                                        kill1 = true;
                                }
                        }
                }
        }
        public virtual void animat()
        {
                if (gui_script.stopescene == false)
                {
                        GetComponent<Animation>().Play("clawsAttackCombo", PlayMode.StopAll);
                }
        }
        public virtual void OnGUI()
        {
                if (gui_script.stopescene == false)
                {
                        if (kill1)
                        {
                                GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
                        }
                }
        }
        public virtual void devalue()
        {
                if (gui_script.stopescene == false)
                {
                        DistBull = 100;
                }
        }
        public virtual void Dam()
        {
                if (gui_script.stopescene == false)
                {
                        // Example: the first call at t=5.0 only stores 5.0 and returns; a call at
                        // t=5.25 takes 5 health and stores 5.25. From 120 that takes 24 ticks, at
                        // least 4.8 s after arming. delay is never reset, so an enemy that returns
                        // later damages on its first call.
                        if (delay == 0)
                                delay = Time.time;
                        if (delay + 0.2f > Time.time)
                                return;
                        gui_script.HEALTH -= 5;
                        delay = Time.time;
                }
        }
        public virtual void audioplay()
        {
                if (gui_script.stopescene == false && live_manue.IsSound)
                {
                        if (adelay == 0)
                                adelay = Time.time;
                        // Same throttle, with a 1 s gap. If gui_script.kill is already set, the
                        // sound is stopped right after it starts.
                        if (adelay + 1 > Time.time)
                                return;
                        Target.GetComponent<AudioSource>().Play();
                        print("nva");
                        adelay = Time.time;
                        if (gui_script.kill)
                                Target.GetComponent<AudioSource>().Stop();
                }
        }
}
