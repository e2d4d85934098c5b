/*
 * Steps the time-attack scene frame by frame, logging each moment spawn markers appear with the
 * counts of active blue and red pooled bubbles, then checks marker placement, show length,
 * spacing, per-round counts and scoring.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TimeAttackTests
{
	[Fact]
	public void PooledBubblesShowAtMarkersRoundByRoundAndScore()
	{
		Play.Start(3);
		Play.Do("wait 0.02");
		var spawner = Play.Get<spawn_timeattack>("spawn_timeattack");
		int Shown(GameObject[] pool) => pool.Count(b => b.activeInHierarchy);
		var shows = new List<(float time, int blues, int reds)>();
		float shownSince = 0;
		while (shows.Count < 6)
		{
			Engine.Frame();
			var markers = Shown(spawner.SpawnPosition);
			// shownSince of 0 means no show is open, so only a show's first frame is recorded.
			if (markers > 0 && shownSince == 0)
			{
				shownSince = Time.time;
				shows.Add((Time.time, Shown(spawner.prefab_B_All), Shown(spawner.prefab_R_All)));
				Assert.Equal(markers, shows.Last().blues + shows.Last().reds);
				foreach (var b in spawner.prefab_B_All.Where(b => b.activeInHierarchy))
					Assert.Contains(spawner.SpawnPosition, m => m.activeInHierarchy && m.transform.position == b.transform.position);
				if (shows.Count == 6)
				{
					Play.Do("tap pang_B");
					Assert.Equal(1, Play.Get<counter>("score").score);
				}
			}
			else if (markers == 0 && shownSince > 0)
			{
				Assert.InRange(Time.time - shownSince, 1.18f, 1.25f);
				shownSince = 0;
				Assert.Empty(GameObject.FindGameObjectsWithTag("pang_B").Concat(GameObject.FindGameObjectsWithTag("pang_R")));
			}
		}
		// The first show must start 17.5 to 18 seconds in.
		Assert.InRange(shows[0].time, 10 * 1.7f + 0.5f, 10 * 1.7f + 1);
		Assert.Equal(new[] { (1, 0), (2, 0), (3, 1), (4, 2), (5, 3), (6, 3) }, shows.Select(s => (s.blues, s.reds)));
		// Zip pairs each show with the previous one, so consecutive starts fall 1.7 to 1.75
		// seconds apart.
		Assert.All(shows.Skip(1).Zip(shows), p => Assert.InRange(p.First.time - p.Second.time, 1.7f, 1.75f));
		Assert.True(Play.Get<life>("main_B").bo > 0);
	}
}
