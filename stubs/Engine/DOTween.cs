// Stand-in for the DOTween plug-in: only Transform.DOJump, which src/ calls. Written from that
// caller, not from the maker's code.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		/// <summary>Moves the object to endValue in numJumps hops of jumpPower height over duration seconds.</summary>
		public static void DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
		{
			JumpTween jump = target.gameObject.AddComponent<JumpTween>();
			(jump.start, jump.end, jump.power, jump.jumps, jump.duration) = (target.position, endValue, jumpPower, numJumps, duration);
		}
	}

	public class JumpTween : MonoBehaviour
	{
		internal Vector3 start, end;
		internal float power, duration, elapsed;
		internal int jumps;

		void Update()
		{
			elapsed += Time.deltaTime;
			float t = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
			float hop = power * Math.Abs((float)Math.Sin(Math.PI * jumps * t));
			transform.position = Vector3.Lerp(start, end, t) + new Vector3(0, hop, 0);
			if (t >= 1f) { transform.position = end; Destroy(this); enabled = false; }
		}
	}
}
