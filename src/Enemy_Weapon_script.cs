using UnityEngine;

[System.Serializable]
public class Enemy_Weapon_script : MonoBehaviour
{
    public GameObject bullet_prefab;
    public GameObject target;
    public Transform InitPos;
    //Fire
    public bool init = false;

    // Use this for initialization
    public virtual void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKey(KeyCode.Space))
        {
            //Fire bullet
            if (!init)
            {
                init = true;

                //Create a temp rotation
                Quaternion tempRot = Quaternion.LookRotation(target.transform.position - transform.position);

                //Create the bullet
                Instantiate(bullet_prefab, InitPos.position + Vector3.forward * 5f + Vector3.right * 5f, tempRot);
            }
        }
    }
}
