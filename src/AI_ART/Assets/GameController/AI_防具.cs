/*
 * The base for armour pieces; subclasses fill in 防具节点 and Data.
 */
using UnityEngine;
  
public class AI_防具 : MonoBehaviour
{
    public Transform 防具节点;
    private protected AI_单位 Data;

    private void Start()
    {
         
    }

    void Update()
    {
         
    }

    public void 事件(string T)
    {
        // SendMessage calls the method named T on every component of this GameObject.
        gameObject.SendMessage(T);
    }
}
