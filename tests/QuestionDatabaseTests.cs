/*
 * Checks the question data after copying the shipped database into persistent storage and
 * migrating it, as a first start would. The tests cover level rows, each game mode's question
 * queries, typed cell reads, repeated migration, and player values across an engine reset.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestionDatabaseTests : Game
{
	/// <summary>What the main menu does on a first start: copy the shipped database and migrate it.</summary>
	void CopyDatabase()
	{
		// File.Copy with two arguments throws if the target already exists, so this runs only once
		// per data path.
		File.Copy(Application.streamingAssetsPath + "/SH_WallOfFame.db", Application.persistentDataPath + "/SH_WallOfFame.db");
		Database.MigrateSchemaToLatest();
	}

	[Fact]
	public void LevelsAndEachModesQuestionsAreReadFromTheDatabase()
	{
		CopyDatabase();
		LevelInfo level = LevelInfo.levelWithMapCheckpointNumber(2);
		// The expected values line up with the second array: ids, game type and group, question
		// count, time, image ids, retry counts and description.
		Assert.Equal(new object[] { 2, 2, Constants.GameTypeEnum.HangmanStrip, 1, 4, 90, 2, 5, 3, 1, "Hangman Strip" },
			new object[] { level.LevelID, level.MapCheckpoint, level.GameTypeID, level.GameGroupID, level.GameTotalQs, level.TotalTime,
				level.tunnelImageId, level.backgroundImageId, level.retryCountCompleted, level.retryCountNotCompleted, level.LevelDesc });
		// The stored start text is expected to come back through parseDBString with a line break
		// before the closing phrase.
		Assert.Equal("Spell 4 names before the strip runs out.\nGood luck!", level.parseDBString(level.LevelStartDescription));
		Assert.Equal("HSTR", level.currentGameTypeString());
		Assert.Equal("2PIC", Utility.getGameString(Constants.GameTypeEnum.TwoPics));
		// Not every game type has a short code; TimeLine maps to null.
		Assert.Null(Utility.getGameString(Constants.GameTypeEnum.TimeLine));
		// The random pick among WallOfFame levels may return level 1 or level 3; Bingo has no
		// level rows, so its pick is null.
		LevelInfo wall = LevelInfo.randomLevelWithGameTypeId((int)Constants.GameTypeEnum.WallOfFame);
		Assert.Contains(wall.LevelID, new[] { 1, 3 });
		Assert.Equal(Constants.GameTypeEnum.WallOfFame, wall.GameTypeID);
		Assert.Null(LevelInfo.randomLevelWithGameTypeId((int)Constants.GameTypeEnum.Bingo));

		var caves = CaveRunnerQuestion.moviesForGroupId(1, (int)Constants.GameTypeEnum.CaveRunner, 3);
		Assert.Equal(new[] { "DARTH VADER", "SHREK", "FORREST GUMP" }, caves.Select(q => q.answer));
		Assert.Equal(new object[] { 3, 2, "forrest_gump.png" }, new object[] { caves[2].questionId, caves[2].index, caves[2].sImageName });
		// sSplits lists the chunks an answer is cut into; a one-chunk answer such as SHREK keeps a
		// single entry.
		Assert.Equal(new[] { "FOR", "REST", "GUMP" }, caves[2].sSplits);
		Assert.Equal(new[] { "SHREK" }, caves[1].sSplits);

		// Passing StripMan narrows group 1 to two questions, while the two-argument call returns
		// all four ids, 1 to 4.
		var strip = HangManQuestion.moviesForGroupId(1, 4, Constants.HangmanGameType.StripMan);
		Assert.Equal(new[] { "INDIANA JONES", "MARY POPPINS" }, strip.Select(q => q.answer));
		Assert.Equal("Julie Andrews", strip[1].actors);
		Assert.StartsWith("A magical nanny", strip[1].summary);
		Assert.Equal(new[] { 1, 2, 3, 4 }, HangManQuestion.moviesForGroupId(1, 4).Select(q => q.questionId));

		CrosswordQuestion cross = CrosswordQuestion.moviesForGroupId(1, 3)[2];
		// The common word JONES is word 1 of INDIANA JONES, which leaves INDIANA as the only
		// unique word.
		Assert.Equal(new object[] { 3, "INDIANA JONES", "JONES", 1 }, new object[] { cross.questionId, cross.answer, cross.commonWord, cross.commonWordIndex });
		Assert.Equal(new[] { "INDIANA" }, cross.uniqueWords);
		Assert.StartsWith("A professor", cross.shortdescription);

		// getPlotHint reads the level and question index from Player, so changing the index alone
		// switches the hint.
		Player.currentlevelId = 1;
		Player.currentQuestionIndex = 0;
		Assert.StartsWith("An armoured dark lord", WallOfFameQuestion.getPlotHint());
		Player.currentQuestionIndex = 1;
		Assert.StartsWith("A recently deceased couple", WallOfFameQuestion.getPlotHint());

		QuestionGenerator generator = QuestionGenerator.getInstance();
		// Streak 5, index 2, three correct answers and the generator pushed into its own list are
		// all dirty state; generateQuestionsForLevel must clear it, leave the array empty, and
		// take the count of 4 and the game type from the level.
		generator.rightStreak = 5;
		generator.qIndex = 2;
		State.get().currentlyCorrectlyAnsweredQuestions = 3;
		generator.arrQuestions.Add(generator);
		generator.generateQuestionsForLevel(level);
		Assert.Empty(generator.getQuestionArray());
		Assert.Equal(new object[] { 0, 0, 0, 4, Constants.GameTypeEnum.HangmanStrip },
			new object[] { generator.rightStreak, generator.qIndex, State.get().currentlyCorrectlyAnsweredQuestions, generator.getNumQuestions(), generator.currentGameTypeID() });
	}

	[Fact]
	public void CellsKeepTheirColumnTypesAndASecondMigrationDoesNothing()
	{
		CopyDatabase();
		// A temp table with one value of each column type checks that the reader returns int,
		// string, double and null, with INTEGER coming back as int rather than long.
		object[] cells = Database.ExecuteReader("CREATE TEMP TABLE t (i INTEGER, s TEXT, r REAL, n TEXT);" +
			" INSERT INTO t VALUES (7, 'x', 2.5, NULL); SELECT i, s, r, n FROM t",
			table => Enumerable.Range(0, 4).Select(i => table.Rows[0][i]).ToArray());
		Assert.Equal(new object[] { 7, "x", 2.5, null }, cells);
		Assert.IsType<int>(cells[0]);

		// The copy already migrated once, so this second call must add no further "migrated" log
		// line and leave user_version at 1 and the six level-1 wall rows.
		Database.MigrateSchemaToLatest();
		Assert.Single(Log, line => line.Contains("[Database] migrated"));
		Assert.Equal(1, Database.ExecuteReader("PRAGMA user_version", table => table.Rows[0][0]));
		Assert.Equal(6, Database.ExecuteReader("SELECT COUNT(*) FROM tWallOfFame WHERE nLevelId = 1", table => table.Rows[0][0]));
	}

	[Fact]
	public void CoinsAndSettingsSurviveARestart()
	{
		Player.numCoinHints = 750;
		Player.isMusicOn = true;
		Player.currentlevelId = 3;
		EngineHost.Reset(DataPath);
		// Clearing the shared Settings object after the reset means the values read below must
		// come from storage, not from the cached instance.
		Settings.sharedObject = null;
		Assert.Equal(750, Player.numCoinHints);
		Assert.True(Player.isMusicOn);
		Assert.Equal(3, Player.currentlevelId);
	}
}
