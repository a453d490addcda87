/*
 * A trigger zone that pushes every overlapping Rigidbody2D with force Dir × speed on each physics
 * step the body stays inside. Dir is rebuilt from MyDirec in Start and again in every Update.
 * Changing MyDirec at runtime therefore turns the wind, and any value written straight to Dir is
 * overwritten.
 */
using System.Collections.Generic;
using UnityEngine;

public class windsScript : MonoBehaviour
{
    public enum Direction
    {
        up,
        down,
        right,
        left
    }

    public Direction MyDirec;
    public Vector2 Dir = Vector2.zero;
    public float speed = 1f;
    private bool isOnZone;
    private List<GameObject> ListGameObjectInZone;

    private void Start()
    {
        SetDir(MyDirec);
    }

    public void SetDir(Direction _Dr)
    {
        switch (_Dr)
        {
            case Direction.up:
                Dir = Vector2.up;
                break;
            case Direction.down:
                Dir = Vector2.down;
                break;
            case Direction.left:
                Dir = Vector2.left;
                break;
            case Direction.right:
                Dir = Vector2.right;
                break;
            default:
                Dir = Vector2.right;
                break;
        }
    }

    // Update is called once per frame
    private void Update()
    {
    SetDir(MyDirec);    
    }
    private void Zone()
    {
      
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.GetComponent<Rigidbody2D>()!=null)
        {
           Rigidbody2D rig = collision.GetComponent<Rigidbody2D>();
            // With no force mode given, AddForce uses ForceMode2D.Force, so the push accumulates
            // over the physics steps rather than acting as a single impulse.
            rig.AddForce(Dir * speed);
        }
    }
}
