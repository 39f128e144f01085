/*
 * Handles each basketball: it plays the throw, rim and net sounds and adds 2 points the first time
 * a thrown ball enters the "Into" trigger. It makes the collider solid again once a thrown ball
 * rises above y 0.85, and puts any ball that leaves the play box back at (0, 0.7, 0).
 * ToulanjiShoot sets isHitButtom and isInLanwang and turns the collider into a trigger at each
 * throw.
 */
using UnityEngine;

public class ToulanBasketball : MonoBehaviour
{

    /// <summary>
    /// 设置篮球的物理属性
    /// </summary>
    public bool isHitButtom = false;
    public bool isInLanwang = false;
    private AudioSource audioSource;
    public AudioClip twoPointClip;
    public AudioClip lanhuanClip;
    public AudioClip lanwangClip;
    // Use this for initialization
    void Start()
    {
        audioSource = this.gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // isHitButtom is set by the throw and never cleared here, so the collider is a trigger on
        // the way up and solid from y 0.85 on.
        if (isHitButtom)
        {
            if (this.gameObject.transform.position.y > 0.85f)
            {
                this.gameObject.GetComponent<SphereCollider>().isTrigger = false;
            }
        }

        // The box is |x| > 3, |y| > 3 or |z| > 5, and only the position is reset. For example, a
        // ball at z 5.2 reappears at (0, 0.7, 0).
        if(Mathf.Abs(gameObject.transform.position.x) > 3 || Mathf.Abs(gameObject.transform.position.y) > 3
            || Mathf.Abs(gameObject.transform.position.z) > 5)
        {
            gameObject.transform.position = new Vector3(0, 0.7f, 0);
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Equals("dangban"))
        {
            if (this.gameObject.transform.position.y <= 0.6592718f)
            {
            }
        }
        else if (col.gameObject.name.Equals("Into"))
        {
            PlaySound(2);
            // A basket is 2 points, counted once a throw.
            if (!isInLanwang)
            {
                isInLanwang = true;
                Data.Current.scoreNum += 2;
            }
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name.Equals("dangban"))
        {
            if (this.gameObject.transform.position.y <= 0.6592718f)
            {
            }
        }else if (col.gameObject.name.Equals("lanhuan"))
        {
            PlaySound(1);
        }
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlaySound(int indexClip)
    {
        // Silent unless the saved Sound flag is true, which defaults to false. Index 0 is the
        // throw, 1 the rim and 2 the net, and any other value plays nothing.
        if (GameData.GetBool(DataKey.Sound.ToString(), false))
        {
            switch (indexClip)
            {
                case 0:
                    audioSource.PlayOneShot(twoPointClip);
                    break;
                case 1:
                    audioSource.PlayOneShot(lanhuanClip);
                    break;
                case 2:
                    audioSource.PlayOneShot(lanwangClip);
                    break;
            }
        }
    }


}
