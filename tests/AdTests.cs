/*
 * Runs the partner-app fetch against a loopback HTTP server that answers every request with
 * whatever JSON is in body. It does this by pointing WWW's host map for the host of
 * AdHandler.BASE_URL at the listener's port. FetchPartnerApps sets body, starts the fetch and
 * steps the engine until the Coroutiner object is gone. The tests then check AdHandler.listApps
 * and the extras on the interstitial request. They also check that a failed, unreadable or
 * error-coded reply leaves a list fetched earlier unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using GoogleMobileAds.Api;
using Xunit;

public class AdTests : Game
{
	const string TwoApps = "{\"errorcode\":\"0\",\"errormsg\":\"\",\"apps\":["
		+ "{\"code\":\"A1\",\"name\":\"One\",\"package\":\"com.example.one\",\"urlscheme\":\"one://\"},"
		+ "{\"code\":\"A2\",\"name\":\"Two\",\"package\":\"com.example.two\",\"urlscheme\":\"two://\"}]}";

	/// <summary>
	/// Port 0 lets the system choose a free port; the constructor reads the chosen one back from
	/// LocalEndpoint.
	/// </summary>
	readonly TcpListener server = new TcpListener(IPAddress.Loopback, 0);
	string body;

	public AdTests()
	{
		server.Start();
		Task.Run(Serve);
		// Overrides the base class's mapping of this host to port 9, so the fetch reaches this
		// listener.
		WWW.HostMap[new Uri(AdHandler.BASE_URL).Host] = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port;
	}

	public override void Dispose()
	{
		server.Stop();
		base.Dispose();
	}

	/// <summary>Answers every request with the current body (status 200).</summary>
	async Task Serve()
	{
		try
		{
			while (true)
			{
				using (TcpClient client = await server.AcceptTcpClientAsync())
				using (NetworkStream stream = client.GetStream())
				using (StreamReader request = new StreamReader(stream, Encoding.ASCII, false, 1024, true))
				{
					// Reads lines until the blank line that ends the headers; the request itself
					// is never looked at.
					while (!string.IsNullOrEmpty(await request.ReadLineAsync()))
					{
					}
					// body is read per request, so each FetchPartnerApps call changes what the
					// next request receives.
					byte[] content = Encoding.UTF8.GetBytes(body);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: "
						+ content.Length + "\r\nConnection: close\r\n\r\n");
					await stream.WriteAsync(head, 0, head.Length);
					await stream.WriteAsync(content, 0, content.Length);
				}
			}
		}
		catch (Exception)
		{
			// stopped
		}
	}

	/// <summary>Fetches the partner-app list and steps frames until the request's objects are gone.</summary>
	void FetchPartnerApps(string served)
	{
		body = served;
		AdHandler.GetAdSniffer();
		// Gives the fetch at most 300 frames, each followed by a 10 ms sleep.
		for (int i = 0; i < 300 && EngineHost.SceneObjects.Any(go => go.name == "Coroutiner"); i++)
		{
			EngineHost.Step();
			Thread.Sleep(10);
		}
		Assert.DoesNotContain(EngineHost.SceneObjects, go => go.name == "Coroutiner");
	}

	[Fact]
	public void PartnerAppsNotInstalledAreSentWithTheInterstitialWhichRunsTheActionOnClose()
	{
		FetchPartnerApps(TwoApps);
		Assert.Equal(new[] { "A1", "A2" }, AdHandler.listApps.Select(app => app["code"]));
		Assert.Equal("com.example.two", AdHandler.listApps[1]["package"]);

		new GameObject("DFPAdHandler").AddComponent<DFPAdHandler>();
		Wait(0.1f);
		Assert.Equal(new[] { "A1=0", "A2=0" }, InterstitialAd.LastRequest.Extras.Select(e => e.Key + "=" + e.Value));
		bool closed = false;
		AdHandler.ShowDFPAd(() => closed = true);
		Assert.True(closed);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void AFailedOrUnreadablePartnerListLeavesTheKnownAppsAlone()
	{
		FetchPartnerApps(TwoApps);
		FetchPartnerApps("not json");
		FetchPartnerApps("{\"errorcode\":\"1\",\"errormsg\":\"no\",\"apps\":[]}");
		// Stopping the listener makes the next fetch fail to connect and ends Serve through its
		// catch; the two apps from the first fetch must still be listed.
		server.Stop();
		FetchPartnerApps(TwoApps);
		Assert.Equal(new[] { "A1", "A2" }, AdHandler.listApps.Select(app => app["code"]));
		Assert.Empty(EngineHost.Exceptions);
	}
}
