using UnityEngine;

public class AI_武器 : MonoBehaviour
{
    public Transform 武器节点;
    public bool 武器旋转;
    public bool 大型武器;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void 事件(string T)
    {
        // Calls method T on every script of this object. If nothing receives it, Unity logs an
        // error.
        gameObject.SendMessage(T);
    }

    public void 旋转重置()
    {
        transform.rotation = Quaternion.identity;
    }
}
