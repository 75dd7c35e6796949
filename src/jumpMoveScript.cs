/*
 * After waitTime seconds, makes one DOTween DOJump to pos: numJumps hops of height jumpPower over
 * duration seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class jumpMoveScript : MonoBehaviour
{
public Vector3 pos;
public float jumpPower;
public float duration;
public float waitTime;
public int numJumps;

IEnumerator Start()
{
yield return new WaitForSeconds(waitTime);
this.gameObject.transform.DOJump(pos, jumpPower, numJumps, duration);
}

void Update ()
{
}
	
}
