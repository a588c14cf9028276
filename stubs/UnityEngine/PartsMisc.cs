// Stand-in for UnityEngine.dll (Unity 4): ParticleSystem, AudioSource, Animator, NavMeshAgent and WWW.
// No particles, sound or animation run: components hold what the game sets. The agent walks straight to its
// destination; WWW really fetches its address over HTTP.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	// Legacy (Unity 4) particle settings; any float is accepted, NaN and infinities included.
	public class ParticleSystem : Component
	{
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startRotation { get; set; }

		public void Play() { }
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;

		public void Play() { }
	}

	// No state machine runs, so the parameters go nowhere.
	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
		public void SetTrigger(string name) { }
		public void SetBool(string name, bool value) { }
		public void SetFloat(string name, float value) { }
		public void SetInteger(string name, int value) { }
	}

	// No navigation mesh: once given a destination the agent moves its object straight toward it at speed
	// (units per second) each frame, and stops there. A MonoBehaviour here so that the frame loop updates it.
	public class NavMeshAgent : MonoBehaviour
	{
		Vector3 target;
		bool hasTarget;

		public float speed { get; set; } = 3.5f;

		public Vector3 destination
		{
			get { return hasTarget ? target : transform.position; }
			set { SetDestination(value); }
		}

		public bool SetDestination(Vector3 target)
		{
			this.target = target;
			hasTarget = true;
			return true;
		}

		void Update()
		{
			if (!hasTarget) return;
			Transform t = transform;
			t.position = Vector3.MoveTowards(t.position, target, speed * Time.deltaTime);
			if (t.position == target) hasTarget = false;
		}
	}

	// A GET of url started at once on a worker task. When it ends, isDone is true and text holds the body; on any
	// failure text is "".
	public sealed class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		volatile bool done;
		string body = "";

		public WWW(string url)
		{
			Task.Run(async () =>
			{
				try
				{
					using (var response = await client.GetAsync(url))
					{
						string content = await response.Content.ReadAsStringAsync();
						if (response.IsSuccessStatusCode) body = content ?? "";
					}
				}
				catch (Exception) { }
				done = true;
			});
		}

		public bool isDone { get { return done; } }
		public string text { get { return done ? body : ""; } }
	}
}
