/*
 * Moves a lobbed projectile along the ground plane while simulating height on its sprite child.
 * Each physics step it re-aims at 目标 if set, advances by 速度, raises 高度 by 高度速度, then lowers 高度速度
 * by 重力速度, and destroys itself once height reaches zero. On trigger contact with a living AI_单位,
 * it spends one 生命值, calls 受伤, plays a hit sound and destroys itself.
 */
using UnityEngine;

public class AI_子弹 : MonoBehaviour
{
    private protected AudioSource Data_Audio;
    public Transform 图像;
    public float 生命值;
    public float 攻击力;
    public float 击退;

    public float 高度;
    public float 高度速度;
    public float 速度;
    public float 重力速度;
    public Vector2 方向;

    public GameObject 目标;

    public AudioClip[] 音效_攻击;

    private void Awake()
    {
        Data_Audio = transform.GetComponent<AudioSource>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        if (目标 != null)
        {
            // Re-aiming every step makes the shot home in on 目标 while it exists.
            方向 = (目标.transform.position - transform.position).normalized;
        }
        transform.Translate(方向 * 速度 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度);
        高度 += 高度速度 * Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度;
        图像.transform.localPosition = new Vector3(0, 高度, 0);
        高度速度 -= Time.deltaTime * Mannger_游戏管理器.GetMannger.游戏速度 * 重力速度;
        // Landing removes the projectile whether or not it hit anything.
        if (高度 <= 0)
        {
            高度 = 0;
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The 生命值 check stops a spent projectile from damaging anything further.
        if (生命值 > 0)
        {
            AI_单位 d = collision.GetComponent<AI_单位>();
            if (d != null)
            {
                if (d.生命值 > 0)
                {
                    生命值 -= 1;

                    d.受伤(攻击力, 击退, transform);

                    if (音效_攻击.Length != 0)
                    {
                        // The sound plays from a separate object, removed after the clip's length,
                        // because this projectile is destroyed right after.
                        GameObject g = new GameObject();
                        AudioSource a = g.AddComponent<AudioSource>();
                        a.clip = 音效_攻击[Random.Range(0, 音效_攻击.Length)];
                        a.Play();
                        Destroy(g, a.clip.length);
                    }

                    Destroy(gameObject);
                }
            }
        }
    }
}
