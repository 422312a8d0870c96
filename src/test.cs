/*
 * Controls a character that closes in on Target and reacts to objects tagged Bullet. Update
 * measures the distance to Target and calls Attack, which also refreshes the bullet reference; a
 * bullet passing within 10 units starts a delayed run once. Collisions count hits: the first plays
 * swing1 and starts running after a second. The fifth cancels all scheduled behaviour, plays die
 * and destroys the object. Movement uses repeating Invokes by method name, so they are cancelled
 * by string.
 */
using UnityEngine;

[System.Serializable]
public class test : MonoBehaviour {

    public int count;
    public Transform Target;
    public int Distanc;
    public Texture tex;
    public bool kill1;
    public int DistBull;
    public GameObject bullet;
    public bool dead;
    public int i;
    public bool Active;
    public float delay;
    public float adelay;
    // Use this for initialization
	public virtual void Start () {
	
	    DistBull = 100;

	}
	
	// Update is called once per frame
	public virtual void Update () {

        // Truncated to int: 29.9 becomes 29 and counts as within 30.
        Distanc = (int)Vector3.Distance(Target.position, transform.position);
        Attack();
        // With no Bullet-tagged object this is null, and DistBull keeps its last value until
        // devalue resets it to 100.
        if (bullet)
        {
            DistBull = (int)Vector3.Distance(bullet.transform.position, transform.position);
        }
        // Active and dead both block a repeat, so this runs only once.
        if (DistBull < 10 && dead == false && Active == false)
        {
            Active = true;
            print("active...........................");
            CancelInvoke("Running");
            CancelInvoke("Walk_To_Player");
            Invoke("Walk_To_Player2", 2f);
            print("dead");
            dead = true;
        }
	}
	
 public virtual void OnCollisionEnter(Collision collision)
    {
        // Only Bullet-tagged hits count; hits two to four only raise the counter.
        if (collision.other.tag == "Bullet")
        {
            count = count + 1;
            
            if (count == 1)
            {
                dead = true;
                CancelInvoke("Walk_To_Player2");
                CancelInvoke("Running2");

                animation.Play("swing1", PlayMode.StopAll);
                Invoke("Walk_To_Player", 1f);
                
            }
            else if (count == 5)
            {
                dead = true;
                CancelInvoke("Attack");
                CancelInvoke("Running");
                CancelInvoke("Walk_To_Player");
                CancelInvoke("Walk_To_Player2");
                CancelInvoke("Running2");
                animation.Play("die", PlayMode.StopAll);
                // The three-second delay lets the die animation play before the object is removed.
                Destroy(gameObject , 3.0f) ;
                
            }
        }
    }

 public virtual void Walk_To_Player()
    {
        transform.LookAt(Target);
        // Truncation toward zero maps 7.8 to 7 and -3.6 to -3, so the whole span from -0.99 to
        // 0.99 gives 0.
        i = (int)Random.Range(-10.0f, 10.0f);
        transform.position = transform.position + new Vector3(i, 0, 0);
        animation.Play("run", PlayMode.StopAll);
        // Every 0.03 s it moves 0.15 units, about 5 units per second, until cancelled by name.
        InvokeRepeating("Running", 0.0f, 0.03f);
    }



 public virtual void Walk_To_Player2()
    {
        transform.LookAt(Target);
        i = (int)Random.Range(-10.0f, 10.0f);
        transform.position = transform.position + new Vector3(i, 0, 0);
        animation.Play("run", PlayMode.StopAll);
        InvokeRepeating("Running2", 0.0f, 0.03f);
    }


 public virtual void Running()
    {
        transform.Translate(Vector3.forward * 0.03f * 5);
       
    }

 /// <summary>
 /// Same as Running, but a separate name lets the two run paths be cancelled on their own.
 /// </summary>
 public virtual void Running2()
 {
     transform.Translate(Vector3.forward * 0.03f * 5);

 }


    //--------Hero Attack------
 public virtual void Attack()
    {
        // Update relies on this refresh, since it calls Attack before checking the bullet
        // distance.
        bullet = GameObject.FindGameObjectWithTag("Bullet");
        if (Distanc < 30 && count < 5)
        {
            // A zero-delay Invoke runs later, not now, so cancelling animat below in the same call
            // keeps run from overriding swing1.
            Invoke("animat", 0);
           
            if (Distanc < 25)
            {
                animation.Play("swing1", PlayMode.StopAll);
                Dam();
                audioplay();
                
                CancelInvoke("animat");
                CancelInvoke("Running");
                CancelInvoke("Running2");
                // Once set, OnGUI covers the whole screen with tex on every pass.
                kill1 = true;
                
            }
        }
    }
   

    // Animation state for after attack run
 public virtual void animat()
    {
        animation.Play("run", PlayMode.StopAll);
    }

    //  Splash only if hero go near to attack
 public virtual void OnGUI()
    {
        if (kill1 == true)
    GUI.DrawTexture(new Rect(0, 0 , Screen.width, Screen.height), tex);   
       
    }



    //----------Reset Value of distBull
 public virtual void devalue()
    {
        DistBull = 100;
    }

    //------Damage delay timer
 public virtual void Dam()
    {

        // Zero means unset, so the first call stamps the current time.
        if(delay==0)
            delay=Time.time;
            
        // Example: stamped at 3.0, calls before 3.2 do nothing, and at 3.2 it stamps again.
        if(delay + 0.2f <=Time.time)
        {
            delay=Time.time;

        }


    }

 public virtual void audioplay()
 {
     if (adelay == 0)
         adelay = Time.time;

     // Example: first call at 5.0 stamps 5.0, a call at 5.5 does nothing, and at 6.0 it plays and
     // stamps 6.0, so the sound plays at most once a second.
     if (adelay + 1 <= Time.time)
     {
         // Plays Target's AudioSource, so Target needs one.
         Target.audio.Play();
         print("nva");
         adelay = Time.time;
     }
 }

public virtual void Main()
    {
    }
}
