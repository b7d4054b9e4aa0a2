/*
 * Tests the profile window against a local game server: showing the profile, changing the login,
 * the no-connection sign and the top-player list. Each test gets a new instance, so the
 * constructor starts a server, points Server.host at it and checks the player, and Dispose stops
 * it. The Window helper wires every field the window uses, wakes it and runs one frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProfileTests : Host, IDisposable
{
	private readonly GameServer server = GameServer.Start();

	public ProfileTests()
	{
		Server.host = server.host;
		Player.check();
	}

	public void Dispose()
	{
		server.Dispose();
	}

	private static UIProfile Window()
	{
		UIProfile profile = Make<UIProfile>();
		profile.login = Obj("login").AddComponent<InputField>();
		profile.raiting = Text();
		profile.topPlace = Text();
		profile.rankUI = Text();
		profile.topPlayers = Text();
		profile.topScores = Text();
		profile.fillProgress = Obj("fill").AddComponent<Image>();
		profile.errorMsg = Text();
		profile.idTest = Text();
		profile.NoConnect = Obj("noConnect", null, false);
		Wake(profile);
		Engine.Frame();
		return profile;
	}

	[Fact]
	public void The_window_shows_the_profile_and_a_free_login_is_taken()
	{
		UIProfile profile = Window();
		Assert.Equal("Rider", profile.login.text);
		Assert.Equal("0", profile.raiting.text);
		Assert.Equal("Noob", profile.rankUI.text);
		// A new profile shows ID0 and place #0.
		Assert.Equal("ID0", profile.idTest.text);
		Assert.Equal("#0", profile.topPlace.text);
		// Thirteen characters is the longest login accepted: the request succeeds and the error
		// text is cleared.
		profile.login.text = "ThirteenChars";
		profile.updateLogin();
		Engine.Frame();
		Assert.Equal("ThirteenChars", Player.login);
		Assert.Equal(string.Empty, profile.errorMsg.text);
	}

	[Fact]
	public void The_no_connection_sign_shows_only_without_a_network()
	{
		Assert.False(Window().NoConnect.activeSelf);
		// With the network reported unreachable, the no-connection sign shows when the window
		// opens.
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.True(Window().NoConnect.activeSelf);
	}

	[Fact]
	public void A_login_that_another_player_holds_shows_the_error()
	{
		UIProfile profile = Window();
		// The login belongs to another player, so after the reply frames the error shows and the
		// login stays Rider.
		profile.login.text = "Alex";
		profile.updateLogin();
		Engine.Frames(2);
		Assert.Equal("Login is used", profile.errorMsg.text);
		Assert.Equal("Rider", Player.login);
	}

	[Fact]
	public void A_login_of_fourteen_characters_is_refused_without_a_request()
	{
		UIProfile profile = Window();
		profile.login.text = "FourteenChars!";
		profile.updateLogin();
		Engine.Frame();
		Assert.Equal("No more than 13 characters!", profile.errorMsg.text);
		// The length check runs before any request, so the server records none.
		Assert.Empty(server.requests);
	}

	[Fact]
	public void The_top_list_fills_one_hundred_rows_best_first()
	{
		UIProfile profile = Window();
		profile.StartCoroutine(profile.setTOPPlayer());
		Engine.Frames(3);
		// Each row ends in a newline, which is trimmed before splitting so no empty last row is
		// counted. Scores run from highest to lowest.
		string[] rows = profile.topPlayers.text.TrimEnd('\n').Split('\n');
		string[] scores = profile.topScores.text.TrimEnd('\n').Split('\n');
		Assert.Equal(100, rows.Length);
		Assert.Equal(100, scores.Length);
		Assert.StartsWith("#1  ", rows[0]);
		Assert.True(int.Parse(scores[0]) >= int.Parse(scores[99]));
	}
}
