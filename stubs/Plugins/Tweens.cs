// Replacements for the LeanTween and DOTween plug-ins: only what the game's scripts call. A tween really
// moves its object over the engine stand-in's game time, eased, after its delay, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Stubs
{
	public abstract class TweenMotion
	{
		static readonly List<TweenMotion> running = new List<TweenMotion>();
		static TweenMotion()
		{
			Engine.OnFrame += Step;
			Engine.OnReset += running.Clear;
		}

		readonly Transform target;
		readonly Func<Vector3> get;
		readonly Action<Vector3> set;
		readonly Vector3 to;
		Vector3 from;
		bool begun;
		float elapsed;
		protected readonly float duration;
		protected float delay;
		protected Func<float, float> ease = t => t;
		protected Action onComplete;

		protected TweenMotion(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
		{
			this.target = target; this.get = get; this.set = set; this.to = to; this.duration = duration;
			running.Add(this);
		}

		static void Step()
		{
			foreach (TweenMotion t in running.ToList())
			{
				if (!t.target) { running.Remove(t); continue; }
				t.elapsed += Time.deltaTime;
				if (t.elapsed < t.delay) continue;
				if (!t.begun) { t.from = t.get(); t.begun = true; }
				float p = t.duration <= 0 ? 1f : Math.Min(1f, (t.elapsed - t.delay) / t.duration);
				t.set(t.from + (t.to - t.from) * t.ease(p));
				if (p < 1f) continue;
				running.Remove(t);
				t.onComplete?.Invoke();
			}
		}

		protected static float OutBounce(float t)
		{
			const float n = 7.5625f, d = 2.75f;
			if (t < 1 / d) return n * t * t;
			if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
			if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
			return n * (t -= 2.625f / d) * t + 0.984375f;
		}
	}
}

public enum LeanTweenType { linear, easeInOutExpo, easeOutBounce, easeInBounce }

public class LTDescr : Stubs.TweenMotion
{
	internal LTDescr(Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 to, float time) : base(t, get, set, to, time) { }

	public LTDescr setDelay(float seconds) { delay = seconds; return this; }

	public LTDescr setEase(LeanTweenType type)
	{
		ease = type switch
		{
			LeanTweenType.easeInOutExpo => t => t <= 0 ? 0 : t >= 1 ? 1 : t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2,
			LeanTweenType.easeOutBounce => OutBounce,
			LeanTweenType.easeInBounce => t => 1 - OutBounce(1 - t),
			_ => t => t
		};
		return this;
	}
}

public static class LeanTween
{
	public static LTDescr moveX(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return new LTDescr(t, () => t.position, v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(to, 0, 0), time);
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		Transform t = go.transform;
		return new LTDescr(t, () => t.position, v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0, to, 0), time);
	}
}

namespace DG.Tweening
{
	public enum Ease { Linear, OutCubic, InQuad }

	public delegate void TweenCallback();

	public class Tweener : Stubs.TweenMotion
	{
		internal Tweener(Transform t, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration) : base(t, get, set, to, duration) { }

		public Tweener SetEase(Ease type)
		{
			ease = type switch
			{
				Ease.OutCubic => t => 1 - (1 - t) * (1 - t) * (1 - t),
				Ease.InQuad => t => t * t,
				_ => t => t
			};
			return this;
		}

		public Tweener OnComplete(TweenCallback action) { onComplete = () => action(); return this; }
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) =>
			new Tweener(t, () => t.position, v => t.position = new Vector3(snapping ? (float)Math.Round(v.x) : v.x, t.position.y, t.position.z), new Vector3(endValue, 0, 0), duration);

		public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
			new Tweener(t, () => t.localScale, v => t.localScale = v, endValue, duration);
	}
}
