// Stands in for the game's server: answers the game's binary protocol (NetProtocol frames over HTTP POST) on
// 127.0.0.1 from accounts and a catalogue held in memory. Tests start it in-process (GameServer.Start) and point
// NetConfig.URL_NOW at Url.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer : IDisposable
{
	public const string PATH = "/Tank/sh.logic1";
	const long MS_STAMINA = 900000;   // one stamina point regenerates in 15 minutes, up to 100
	const int HEADER = 11;           // NetProtocol.LEN_HEADER

	public int Port { get; private set; }
	public string Url { get { return "http://127.0.0.1:" + Port + PATH; } }
	/// <summary>Added to the real time; a test moves the server's clock with it.</summary>
	public TimeSpan Clock;
	public DateTime Now { get { return DateTime.UtcNow + Clock; } }

	readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
	readonly Dictionary<int, Account> byId = new Dictionary<int, Account>();
	int nextUser = 10001;
	int nextSession = 1;
	HttpListener listener;

	public static GameServer Start(int port = 0)
	{
		var server = new GameServer();
		if (port == 0)
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		server.Port = port;
		server.Listen();
		return server;
	}

	void Listen()
	{
		var l = new HttpListener();
		l.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		l.Start();
		listener = l;
		new Thread(() => Serve(l)) { IsBackground = true }.Start();
	}

	public void Stop()
	{
		if (listener != null) listener.Close();
		listener = null;
	}

	public void Restart()
	{
		Stop();
		Listen();
	}

	public void Dispose() { Stop(); }

	public Account FindAccount(string userName)
	{
		lock (accounts) return accounts.TryGetValue(userName, out var a) ? a : null;
	}

	void Serve(HttpListener l)
	{
		while (true)
		{
			HttpListenerContext c;
			try { c = l.GetContext(); }
			catch (Exception) { return; }
			ThreadPool.QueueUserWorkItem(_ => Answer(c));
		}
	}

	void Answer(HttpListenerContext c)
	{
		byte[] reply = null;
		c.Response.StatusCode = 404;
		try
		{
			if (c.Request.HttpMethod == "POST" && c.Request.Url.AbsolutePath == PATH)
			{
				var body = new MemoryStream();
				c.Request.InputStream.CopyTo(body);
				c.Response.StatusCode = 400;
				reply = Handle(body.ToArray());
				c.Response.StatusCode = 200;
				c.Response.ContentType = "application/octet-stream";
				c.Response.ContentLength64 = reply.Length;
				c.Response.OutputStream.Write(reply, 0, reply.Length);
			}
			c.Response.Close();
		}
		catch (Exception)
		{
			c.Response.Abort();
		}
	}

	/// <summary>
	/// One frame each way: int N (length of the rest), header (byte game id, int session, int user id, byte cmdMain,
	/// byte cmdSub), int L and L content bytes; integers big-endian.
	/// </summary>
	byte[] Handle(byte[] frame)
	{
		var r = new Reader(frame);
		if (r.Int() != frame.Length - 4) throw new InvalidDataException("frame length");
		byte gameId = r.Byte();
		int session = r.Int();
		int userId = r.Int();
		byte main = r.Byte(), sub = r.Byte();
		var p = r.Content(r.Int());
		var w = new Writer();
		lock (accounts)
		{
			Account a;
			byId.TryGetValue(userId, out a);
			if (main == 2 && (sub == 0 || sub == 1)) a = LogIn(sub, p, w);
			else Reply(main, sub, a, p, w);
			if (a != null)
			{
				userId = a.UserId;
				session = a.Session;
			}
		}
		byte[] content = w.ToArray();
		var f = new Writer();
		f.Int(HEADER + 4 + content.Length);
		f.Byte(gameId);
		f.Int(session);
		f.Int(userId);
		f.Byte(main);
		f.Byte(sub);
		f.Int(content.Length);
		f.Bytes(content);
		return f.ToArray();
	}


	/// <summary>2/0 register (also the guest account), 2/1 log in: int result, on 0 the profile.</summary>
	Account LogIn(byte sub, Reader p, Writer w)
	{
		string name = p.Utf(), password = p.Utf();
		Account a;
		accounts.TryGetValue(name, out a);
		if (sub == 0)
		{
			if (a != null)
			{
				w.Int(1);
				return null;
			}
			a = NewAccount(name, password);
		}
		else if (a == null || a.Password != password)
		{
			w.Int(a == null ? 2 : 3);
			return null;
		}
		a.Session = nextSession++;
		w.Int(0);
		Profile(a, w);
		return a;
	}

	Account NewAccount(string name, string password)
	{
		var a = new Account { UserId = nextUser++, UserName = name, Password = password, StaminaTime = Ms(Now) };
		for (int k = Catalogue.FirstTank; k <= Catalogue.LastTank; k++)
		{
			a.Tanks.Add(new AccountTank { Id = a.UserId * 1000 + 100 + k + 1, TankId = k + 1, Unlocked = k == Catalogue.FreeTank });
		}
		accounts[name] = a;
		byId[a.UserId] = a;
		return a;
	}

	void Reply(byte main, byte sub, Account a, Reader p, Writer w)
	{
		switch (main * 100 + sub)
		{
			case 1700: ShopList(w); return;
			case 1400: TreasureList(w); return;
			case 1500: EventList(w); return;
			case 1100: w.Int(10); return;    // survival stages
		}
		if (a == null)
		{
			w.Int(1);
			return;
		}
		Regen(a);
		switch (main * 100 + sub)
		{
			case 206: w.Int(0); Profile(a, w); break;
			case 203: w.Int(NickName(a, p.Utf())); break;
			case 1701: w.Int(Buy(a, p.Int())); break;
			case 1300: w.Int(SignIn(a)); break;
			case 2002: w.Int(Equip(a, p)); break;
			case 1201: w.Int(StoryStart(a, p.Int(), p.Int())); break;
			case 1202: w.Int(StoryEnd(a, p)); break;
			case 1101: w.Int(SurviveStart(a, p.Int(), p.Int())); break;
			case 1102: SurviveEnd(a, p.Int(), p.Int(), w); break;
			case 1501: w.Int(EventStart(a, p.Int(), p.Int())); break;
			case 1502: w.Int(EventEnd(a, p)); break;
			case 2900: TreasureState(a, w); break;
			case 1401: w.Int(OpenBox(a, p.Int(), p.Int())); break;
			case 300:
				w.Int(0);
				w.Int(a.Tanks.FindAll(t => t.Unlocked).Count);
				break;
			case 301: w.Int(Unlock(a, p.Byte(), p.Int(), p.Byte(), false)); break;
			case 302: w.Int(Unlock(a, p.Byte(), p.Int(), p.Byte(), true)); break;
			case 2200: w.Int(a.SurviveBest); break;
			default: throw new InvalidDataException("no request " + main + "/" + sub);
		}
	}

	/// <summary>The profile GetUser reads after the result of 2/0, 2/1 and 2/6.</summary>
	void Profile(Account a, Writer w)
	{
		Regen(a);
		NewDay(a);
		w.Int(a.UserId);
		w.Utf(a.NickName);
		w.Int(a.SignNum);
		w.Long(a.SignDay);
		w.Int(a.SurviveBest);
		w.Int(a.SurviveNum);
		w.Long(a.SurviveDay);
		w.Int(a.Stamina);
		w.Long(a.StaminaTime);
		w.Long(Ms(Now));
		w.Int(a.ReviveCoins);
		w.Int(a.Medal);
		w.Int(a.Money);
		w.Int(a.Gold);
		w.Int(a.BoughtGold);
		w.Int(a.SignDays);
		w.Int(a.Tanks.Count);
		foreach (var t in a.Tanks)
		{
			w.Int(t.Id);
			w.Int(t.TankId);
			w.Int(t.Grade);
			w.Int(t.Exp);
			w.Byte((byte)(t.Unlocked ? 0 : 1));
			for (int b = 1; b <= 4; b++) w.Int(Bar(t, b));
		}
		// the client takes the item record of prop code c as its (c-1)-th record, so all ten come in prop order
		w.Int(a.Items.Length);
		for (int i = 0; i < a.Items.Length; i++)
		{
			w.Int(ItemRecord(a, i + 1));
			w.Int(i + 1);
			w.Int(a.Items[i]);
		}
		w.Int(a.Stars.Count);
		for (int m = 1; m <= a.Stars.Count && m <= 120; m++)
		{
			w.Int(MissionRecord(a, m));
			w.Int(m);
			w.Byte((byte)a.Stars[m - 1]);
		}
	}

	static int ItemRecord(Account a, int prop) { return a.UserId * 1000 + prop; }
	static int MissionRecord(Account a, int mission) { return a.UserId * 1000 + 300 + mission; }

	/// <summary>An item slot: 0 open, -1 buyable (the slot before is open and the tank's level reached), -2 closed.</summary>
	static int Bar(AccountTank t, int b)
	{
		if (t.Bars[b - 1] == 0) return 0;
		return (b == 1 || t.Bars[b - 2] == 0) && t.Grade >= Catalogue.BarNeedLevel[b - 1] ? -1 : -2;
	}

	int NickName(Account a, string name)
	{
		foreach (var o in accounts.Values)
		{
			if (o != a && o.NickName == name) return 1;
		}
		a.NickName = name;
		return 0;
	}

	void ShopList(Writer w)
	{
		w.Int(Catalogue.Shop.Length);
		foreach (var s in Catalogue.Shop)
		{
			w.Int(s.Id);
			w.Utf(s.Name);
			w.Int(s.Kind);
			w.Int(s.SmallKind);
			w.Int(s.Num);
			w.Int(s.CostGold);
			w.Int(s.CostMoney);
			w.Utf(s.Text);
		}
	}

	int Buy(Account a, int id)
	{
		var s = Catalogue.FindShop(id);
		if (s == null || a.Gold < s.CostGold || a.Money < s.CostMoney) return 1;
		a.Gold -= s.CostGold;
		a.Money -= s.CostMoney;
		switch (s.Kind)
		{
			case 1: a.Money += s.Num; break;
			case 2: a.Stamina = Math.Min(100, a.Stamina + s.Num); break;
			case 3: a.ReviveCoins += s.Num; break;
			case 4: a.Items[s.SmallKind - 1] += s.Num; break;
		}
		return 0;
	}

	/// <summary>One sign-in a day (UTC+8, as the client counts days); the seven rewards run in turn.</summary>
	int SignIn(Account a)
	{
		long now = Ms(Now);
		if (Day(a.SignDay) == Day(now)) return 1;
		Grant(a, Catalogue.Sign[a.SignNum]);
		a.SignNum = (a.SignNum + 1) % Catalogue.Sign.Length;
		a.SignDay = now;
		a.SignDays++;
		return 0;
	}

	/// <summary>20/2: the tank going into battle and the item records loaded into it; they are used up when the battle
	/// starts (12/1, 11/1, 15/1), so a refused start costs nothing.</summary>
	int Equip(Account a, Reader p)
	{
		a.BattleTank = p.Int();
		for (int i = 0; i < 4; i++)
		{
			int record = p.Int(), prop = record - a.UserId * 1000;
			a.Loaded[i] = record != 0 && prop >= 1 && prop <= a.Items.Length ? prop : 0;
		}
		return 0;
	}

	void UseLoaded(Account a)
	{
		for (int i = 0; i < 4; i++)
		{
			if (a.Loaded[i] > 0 && a.Items[a.Loaded[i] - 1] > 0) a.Items[a.Loaded[i] - 1]--;
			a.Loaded[i] = 0;
		}
	}

	/// <summary>12/1: the battle takes one point at the start (the client's "行动力不足5点": five are needed).</summary>
	int StoryStart(Account a, int mission, int tank)
	{
		if (a.Stamina < 5) return 1;
		a.Stamina--;
		UseLoaded(a);
		a.Mission = mission;
		a.BattleTank = tank;
		return 0;
	}

	/// <summary>
	/// 12/2: byte stars (0 lost), then what the battle changed: int stamina (all of it, the start's point included),
	/// int revive coins, int gold, int money, int medal, int 0. Reply: -1 without a started battle, else the record
	/// id of a mission cleared for the first time, or 0.
	/// </summary>
	int StoryEnd(Account a, Reader p)
	{
		int star = p.Byte(), life = p.Int(), corn = p.Int(), gold = p.Int(), money = p.Int(), medal = p.Int();
		int m = a.Mission;
		if (m == 0) return -1;
		a.Mission = 0;
		a.Stamina += life + 1;
		a.ReviveCoins += corn;
		a.Gold += gold;
		a.Money += money;
		a.Medal += medal;
		if (star == 0) return 0;
		AddExp(a, 200 + 30 * m);
		if (m <= a.Stars.Count)
		{
			a.Stars[m - 1] = Math.Max(a.Stars[m - 1], star);
			return 0;
		}
		if (m != a.Stars.Count + 1) return 0;
		a.Stars.Add(star);
		return MissionRecord(a, m);
	}

	/// <summary>11/1: a survival run costs 20 stamina plus 5 for each run already made that day.</summary>
	int SurviveStart(Account a, int stage, int tank)
	{
		NewDay(a);
		int cost = 20 + 5 * a.SurviveNum;
		if (a.Stamina < cost) return 1;
		a.Stamina -= cost;
		UseLoaded(a);
		a.SurviveNum++;
		a.SurviveDay = Ms(Now);
		a.SurviveStage = stage;
		a.SurviveWaves = 0;
		a.BattleTank = tank;
		return 0;
	}

	/// <summary>
	/// 11/2, sent for every stage of a run: int stage, int waves: 3 for a stage won, for a stage lost (or left) the
	/// waves the run has seen, which ends the run (a first stage lost after its three waves reads as won: the same
	/// pay, and the game can only leave). Wave k of the run pays 300 + 10·k money and 500 + 15·k exp, as the game's
	/// settlement counts them. Reply: int result, int money, int exp, int level, int 0.
	/// </summary>
	void SurviveEnd(Account a, int stage, int waves, Writer w)
	{
		int money = 0, exp = 0;
		bool started = a.SurviveStage != 0;
		if (started)
		{
			int last = waves == 3 ? a.SurviveWaves + 3 : waves;
			for (int k = a.SurviveWaves + 1; k <= last; k++)
			{
				money += 300 + k * 10;
				exp += 500 + k * 15;
			}
			a.SurviveWaves = last;
			a.Money += money;
			a.SurviveBest = Math.Max(a.SurviveBest, stage);
			AddExp(a, exp);
			if (waves != 3) a.SurviveStage = 0;
		}
		var t = a.Tanks.Find(x => x.Id == a.BattleTank);
		w.Int(started ? 0 : 1);
		w.Int(money);
		w.Int(exp);
		w.Int(t == null ? 0 : t.Grade);
		w.Int(0);
	}

	void EventList(Writer w)
	{
		w.Int(Catalogue.Events.Length);
		foreach (var e in Catalogue.Events)
		{
			w.Int(e.Id);
			w.Utf(e.Name);
			w.Utf(e.Des);
			w.Int(e.Type);
			w.Int(e.Num);
			w.Utf(e.Start);
			w.Utf(e.End);
			w.Int(e.Duration);
			w.Int(e.Gets.Length);
			for (int i = 0; i < e.Gets.Length; i++)
			{
				w.Int(e.Id * 10 + i + 1);
				w.Int(e.Gets[i].Type);
				w.Int(e.Gets[i].Item);
				w.Int(e.Gets[i].Num);
			}
		}
	}

	/// <summary>15/1: an event can be played between its start and end time of the day (UTC+8).</summary>
	int EventStart(Account a, int id, int tank)
	{
		var e = Catalogue.FindEvent(id);
		if (e == null) return 1;
		var local = DateTime.UnixEpoch.AddMilliseconds(Ms(Now)).AddHours(8).TimeOfDay;
		if (local < TimeSpan.Parse(e.Start) || local > TimeSpan.Parse(e.End)) return 1;
		UseLoaded(a);
		a.Event = id;
		a.BattleTank = tank;
		return 0;
	}

	/// <summary>15/2: int event id, int n, n × (byte type, int item, int amount); each amount up to the event's most.</summary>
	int EventEnd(Account a, Reader p)
	{
		int id = p.Int(), n = p.Int();
		var e = Catalogue.FindEvent(id);
		if (e == null || a.Event != id) return 1;
		a.Event = 0;
		for (int i = 0; i < n; i++)
		{
			int type = p.Byte(), item = p.Int(), amount = p.Int();
			foreach (var g in e.Gets)
			{
				if (g.Type == type) Grant(a, new[] { new Reward(type, item, Math.Min(amount, g.Num)) });
			}
			// the oil raid's fuel (type 1) stops at 100, as the game's stamina does
			if (type == 1) a.Stamina = Math.Min(100, a.Stamina);
		}
		return 0;
	}

	void TreasureList(Writer w)
	{
		w.Int(Catalogue.Chapters);
		for (int c = 1; c <= Catalogue.Chapters; c++)
		{
			w.Int(c);
			w.Utf("EP.0" + c);
			w.Utf("第" + c + "章关卡宝箱");
			w.Int((c - 1) * Catalogue.MissionsPerChapter + 1);
			w.Int(c * Catalogue.MissionsPerChapter);
			w.Int(3);
			for (int b = 1; b <= 3; b++)
			{
				var rewards = Catalogue.Box(c, b);
				w.Int(c * 10 + b);
				w.Int(c);
				w.Int(20 * b);
				w.Int(rewards.Length);
				for (int k = 0; k < rewards.Length; k++)
				{
					w.Int(c * 100 + b * 10 + k + 1);
					w.Int(c * 10 + b);
					w.Int(rewards[k].Type);
					w.Int(rewards[k].Item);
					w.Int(rewards[k].Num);
				}
			}
		}
	}

	/// <summary>29/0: int 0, then one record a chapter, in chapter order: int id, int chapter, byte boxes taken.</summary>
	void TreasureState(Account a, Writer w)
	{
		w.Int(0);
		w.Int(Catalogue.Chapters);
		for (int c = 1; c <= Catalogue.Chapters; c++)
		{
			w.Int(a.UserId * 1000 + 500 + c);
			w.Int(c);
			w.Byte((byte)a.TreasureOpened[c - 1]);
		}
	}

	/// <summary>14/1: box b of a chapter opens at 20·b stars of the chapter's missions, after the boxes before it.</summary>
	int OpenBox(Account a, int chapter, int box)
	{
		if (chapter < 1 || chapter > Catalogue.Chapters || box != a.TreasureOpened[chapter - 1] + 1 || box > 3) return 1;
		int stars = 0;
		for (int m = (chapter - 1) * Catalogue.MissionsPerChapter; m < chapter * Catalogue.MissionsPerChapter && m < a.Stars.Count; m++)
		{
			stars += a.Stars[m];
		}
		if (stars < 20 * box) return 1;
		Grant(a, Catalogue.Box(chapter, box));
		a.TreasureOpened[chapter - 1] = box;
		return 0;
	}

	/// <summary>3/1 (free) and 3/2 (bought): byte type (0 the tank, 1 an item slot), int tank record, byte slot 1..4.</summary>
	int Unlock(Account a, byte type, int record, byte bar, bool buy)
	{
		var t = a.Tanks.Find(x => x.Id == record);
		if (t == null) return 1;
		int k = t.TankId - 1, price;
		bool gold;
		if (type == 0)
		{
			if (t.Unlocked || a.Stars.Count + 1 <= Catalogue.TankNeedMission[k]) return 1;
			price = Catalogue.TankPrice[k];
			gold = Catalogue.TankForGold[k];
		}
		else
		{
			if (!t.Unlocked || bar < 1 || bar > 4 || Bar(t, bar) != -1) return 1;
			price = Catalogue.BarPrice[bar - 1];
			gold = Catalogue.BarForGold[bar - 1];
		}
		if ((!buy && price > 0) || (gold ? a.Gold : a.Money) < price) return 1;
		if (gold) a.Gold -= price;
		else a.Money -= price;
		if (type == 0) t.Unlocked = true;
		else t.Bars[bar - 1] = 0;
		return 0;
	}

	void AddExp(Account a, int exp)
	{
		var t = a.Tanks.Find(x => x.Id == a.BattleTank);
		if (t == null) return;
		t.Exp += exp;
		while (t.Exp >= LevelExp(t.Grade + 1) && t.Grade < 99) t.Grade++;
	}

	/// <summary>Experience a tank needs in all for level lv: 150 for level 2, each level after 30·(i-1)+50 more than the one before.</summary>
	static int LevelExp(int lv)
	{
		int x = 150, sum = lv <= 1 ? 0 : x;
		for (int i = 2; i < lv; i++)
		{
			x += (i - 1) * 30 + 50;
			sum += x;
		}
		return sum;
	}

	void Grant(Account a, Reward[] rewards)
	{
		foreach (var r in rewards)
		{
			switch (r.Type)
			{
				case 0: a.Gold += r.Num; break;
				case 1: a.Stamina += r.Num; break;
				case 2: a.ReviveCoins += r.Num; break;
				case 3: a.Money += r.Num; break;
				case 4: a.Medal += r.Num; break;
				case 5: a.Items[r.Item - 1] += r.Num; break;
			}
		}
	}

	void Regen(Account a)
	{
		long now = Ms(Now), n = (now - a.StaminaTime) / MS_STAMINA;
		if (a.Stamina >= 100) a.StaminaTime = now;
		else if (n > 0)
		{
			a.Stamina = (int)Math.Min(100, a.Stamina + n);
			a.StaminaTime = a.Stamina >= 100 ? now : a.StaminaTime + n * MS_STAMINA;
		}
	}

	void NewDay(Account a)
	{
		if (Day(a.SurviveDay) != Day(Ms(Now))) a.SurviveNum = 0;
	}

	static long Ms(DateTime utc) { return (long)(utc - DateTime.UnixEpoch).TotalMilliseconds; }

	/// <summary>The day of a time in ms since 1970, counted in UTC+8 as the client does.</summary>
	static DateTime Day(long ms) { return DateTime.UnixEpoch.AddMilliseconds(ms).AddHours(8).Date; }

	class Reader
	{
		readonly byte[] b;
		int pos;
		readonly int end;

		public Reader(byte[] bytes) : this(bytes, 0, bytes.Length) { }
		Reader(byte[] bytes, int start, int length) { b = bytes; pos = start; end = start + length; }

		byte[] Take(int n)
		{
			if (n < 0 || pos + n > end) throw new InvalidDataException("short frame");
			var part = new byte[n];
			Array.Copy(b, pos, part, 0, n);
			pos += n;
			return part;
		}

		public byte Byte() { return Take(1)[0]; }
		public int Int() { return BinaryPrimitives.ReadInt32BigEndian(Take(4)); }
		public string Utf() { return Encoding.UTF8.GetString(Take(Int())); }
		public Reader Content(int n) { Take(n); return new Reader(b, pos - n, n); }
	}

	class Writer
	{
		readonly MemoryStream m = new MemoryStream();

		public void Byte(byte v) { m.WriteByte(v); }
		public void Bytes(byte[] v) { m.Write(v, 0, v.Length); }
		public void Int(int v) { var x = new byte[4]; BinaryPrimitives.WriteInt32BigEndian(x, v); Bytes(x); }
		public void Long(long v) { var x = new byte[8]; BinaryPrimitives.WriteInt64BigEndian(x, v); Bytes(x); }
		public void Utf(string v) { var x = Encoding.UTF8.GetBytes(v); Int(x.Length); Bytes(x); }
		public byte[] ToArray() { return m.ToArray(); }
	}
}
