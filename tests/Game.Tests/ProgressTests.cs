// Stage select and stars, toasts, web time and ads (issue 11): each job through the game's own
// classes, with the scene objects built as the scene holds them and the graph's part played here.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
	static GameData gd { get { return DataClass.Instance.gameData; } }
	static UserData ud { get { return DataClass.Instance.userData; } }

	// One play as the match graph runs it: GameStart, the scores GameFire posts, GameResult.
	static void Play(params float[] scores)
	{
		SubGameControl.Instance.GameStart();
		foreach (float score in scores)
			gd.SetPlayerScore(score);
		SubGameControl.Instance.GameResult();
	}

	// The title's stage select for one match: qualifying slots, bonus slots at steps 3 and 8, the final.
	static StageSelectUI StageSelect()
	{
		StageSelectUI select = MatchTests.Add<StageSelectUI>(null, wake: false);
		select.stageSlot = new StageSlotUI[10];
		for (int i = 0; i < 10; i++)
		{
			Type type = i == 9 ? typeof(StageFinalSlotUI) : i % 5 == 3 ? typeof(StageBonusSlotUI) : typeof(StageQualifySlotUI);
			select.stageSlot[i] = (StageSlotUI)MatchTests.Add(type, select.transform, "slot" + i, 3);
		}
		select.gameObject.SetActive(true);
		return select;
	}

	[Fact]
	public void StageMissionsGiveStarsAndTheFinalRoundOpensAtItsStarLimit()
	{
		new MatchTests().StartStage(DCGameMode.AirGun, 8);
		DialogTests.RegisterDlg();
		gd.currentSeasonStatic.finalStarLimit[0] = 3;
		StageSelectUI select = StageSelect();
		StageQualifySlotUI stage7 = (StageQualifySlotUI)select.stageSlot[7];
		StageFinalSlotUI final = (StageFinalSlotUI)select.stageSlot[9];

		// Stage 7 again (stage 8 is open): its highlighted ring as often as the mission asks, one star.
		stage7.ButtonAct_Select();
		MissionData ring = gd.currentStageData.missionList[1];
		Play(Enumerable.Repeat((float)ring.missionValue, ring.missionValue2).ToArray());
		select.gameObject.SetActive(false);
		select.gameObject.SetActive(true);
		Assert.Equal(new[] { false, true, false }, stage7.missionStarObj.Select(o => o.activeSelf));
		Assert.Equal(new object[] { "1<size=36>/3</size>", 0 }, new object[] { final.starGatherText.text, final.infoTab.GetCurrentTab() });
		final.ButtonAct_Select();
		Assert.Equal(Localization.Get("notEnoughStar"), UnityEngine.Object.FindObjectOfType<Dialogue>().messageText.text);
		Assert.Equal(7, gd.currentStageData.stageNum);

		// Six bullseyes (65.4 over the 60 asked) bring the other two stars and open the final.
		stage7.ButtonAct_Select();
		Play(10.9f, 10.9f, 10.9f, 10.9f, 10.9f, 10.9f);
		select.gameObject.SetActive(false);
		select.gameObject.SetActive(true);
		Assert.All(stage7.missionStarObj, o => Assert.True(o.activeSelf));
		Assert.Equal(1, final.infoTab.GetCurrentTab());
		final.ButtonAct_Select();
		Assert.Equal(9, gd.currentStageData.stageNum);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void ToastsShowInOrderEachForTwoSecondsThenClear()
	{
		World.Start();
		ToasterMessage toaster = ToasterMessage.Instance;
		Sprite icon = Resources.Load<Sprite>("ui/coin");

		// Queued during the toaster's first half second; the third comes one second later.
		toaster.SetSimpleMessage("first");
		toaster.SetImageMessage(icon, "second");
		toaster.SetSimpleMessage("third", 1f, false);
		string[] shown = new[] { 0.55f, 2f, 2f, 2.6f }.Select(s =>
		{
			World.Seconds(s);
			return string.Join(",", toaster.displayAnchor.GetComponentsInChildren<Text>().Select(t => t.text));
		}).ToArray();
		Assert.Equal(new[] { "first", "second", "third", "" }, shown);
		Assert.Equal(0, toaster.storeAnchor.childCount);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void WebTimeReadsTheServersTimestampAndFallsBackToTheDeviceClock()
	{
		World.Start();
		TcpListener server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		string map = Environment.GetEnvironmentVariable("UNITY_HOST_MAP");
		Environment.SetEnvironmentVariable("UNITY_HOST_MAP", "nist.time.gov=127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		Task serving = Task.Run(() =>
		{
			Answer(server, "200 OK", "<timestamp time=\"1500000000123000\" delay=\"0\"/>");
			Answer(server, "500 Internal Server Error", "");
			Answer(server, "200 OK", "<timestamp delay=\"0\"/>");
		});
		try
		{
			Assert.Equal((true, DateTimeOffset.FromUnixTimeMilliseconds(1500000000123).LocalDateTime), AskTime());
			DateTime before = DateTime.Now;
			(bool ok, DateTime time) = AskTime();
			Assert.False(ok);
			Assert.InRange(time, before, DateTime.Now);
			// A reply without its time is a failure too: the device clock, and the service ready again.
			Assert.False(AskTime().Item1);
			Assert.True(NTPTime.Instance.isReady);
			Assert.True(serving.Wait(1000));
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_HOST_MAP", map);
			server.Stop();
		}
	}

	// One HTTP answer from the test's server; Stop ends a wait that no request comes to.
	static void Answer(TcpListener server, string status, string body)
	{
		using (TcpClient client = server.AcceptTcpClient())
		{
			client.ReceiveTimeout = 5000;
			NetworkStream stream = client.GetStream();
			StreamReader request = new StreamReader(stream);
			while (!string.IsNullOrEmpty(request.ReadLine())) { }
			byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n" + body);
			stream.Write(reply, 0, reply.Length);
		}
	}

	// Frames run while the request is out, as the game's do (the web time gives up after 5 s of frames).
	static (bool, DateTime) AskTime()
	{
		(bool, DateTime)? got = null;
		NTPTime.Instance.GetWWWTime((ok, time) => got = (ok, time));
		for (int i = 0; i < 250 && got == null; i++)
		{
			Thread.Sleep(20);
			World.Frames(1);
		}
		return got.Value;
	}

	[Fact]
	public void ResultScreensAskForInterstitialsAndTheBattleVideoPaysTheRewardAgain()
	{
		MatchTests match = new MatchTests();
		match.StartStage(DCGameMode.AirGun, 0);
		match.AddVersusObjects();
		SDK.Shown.Clear();

		// Qualified (54 over the 40 asked), then not (9).
		Play(9f, 9f, 9f, 9f, 9f, 9f);
		ResultUI result = MatchTests.Add<ResultUI>(null);
		Play(9f);
		result.gameObject.SetActive(false);
		result.gameObject.SetActive(true);
		Assert.Equal(new[] { ADType.SS2S_Interstitial, ADType.Admost_Interstitial }, SDK.Shown);
		Assert.Equal(50, ud.Coin);

		// A random battle started by a video, won: its reward, and again for a video.
		MatchTests.Add<RandomBattleTimerUI>(null);
		MatchTests.Add<RandomBattleInfoUI>(null).ButtonAct_Play();
		Assert.Equal("RANDOM_BATTLE", GameControl.Instance.fsm.LastEvent);
		SubGameControl.Instance.GameStart();
		gd.SetPlayerScore(10f);
		gd.SetRivalScore(9f, 1);
		SubGameControl.Instance.GameResult();
		Assert.Equal(200, ud.Coin);
		try
		{
			ADSController.VideoReady = false;
			ResultVSUI vs = MatchTests.Add<ResultVSUI>(null, n: 2);
			Assert.False(vs.freeAdBtn.interactable);
			vs.ButtonAct_AdRward();
			Assert.Equal(200, ud.Coin);
			Assert.Contains("Not yet video.", ToasterMessage.Instance.GetComponentsInChildren<Text>().Select(t => t.text));

			ADSController.VideoReady = true;
			vs.gameObject.SetActive(false);
			vs.gameObject.SetActive(true);
			Assert.True(vs.freeAdBtn.interactable && vs.freeAdBtn.gameObject.activeSelf);
			vs.ButtonAct_AdRward();
			Assert.Equal(new object[] { 350, "150 x 2", false }, new object[] { ud.Coin, vs.matchRewardCost.amountText.text, vs.freeAdBtn.gameObject.activeSelf });
		}
		finally
		{
			ADSController.VideoReady = true;
		}
		Assert.Empty(PlayerLoop.Errors);
	}
}
