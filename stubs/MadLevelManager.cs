// Stand-in for Mad Level Manager (namespace MadLevelManager), an asset-store package: a small working
// replacement with the configuration of groups and levels, loading a level by name, and the profile
// of completed levels, kept in PlayerPrefs. No extensions are configured.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MadLevelManager {
	public class MadLevelConfiguration {
		public List<Group> groups = new List<Group>();
		public List<Level> levels = new List<Level>();

		public class Group {
			public int id;
			public string name;
		}

		public class Level {
			public string name;
			public MadLevel.Type type;
			public int groupId;
			public int order;
			public string sceneName;
			public string arguments;
		}

		public Level FindLevelByName(string levelName) {
			return levels.Find(level => level.name == levelName);
		}

		public Group FindGroupByName(string groupName) {
			return groups.Find(group => group.name == groupName);
		}
	}

	public static class MadLevel {
		public enum Type { Level, Other }

		public static MadLevelConfiguration activeConfiguration;
		public static string arguments;
		public static string currentLevelName;
		public static string currentGroupName;

		public static bool hasExtension {
			get { return false; }
		}

		public static bool CanContinue() {
			return false;
		}

		// No extension is configured, so there is nothing to continue.
		public static void Continue() {
		}

		public static void LoadLevelByName(string levelName) {
			MadLevelConfiguration.Level level = activeConfiguration.FindLevelByName(levelName);
			currentLevelName = level.name;
			currentGroupName = activeConfiguration.groups.Find(group => group.id == level.groupId).name;
			arguments = level.arguments;
			SceneManager.LoadScene(level.sceneName);
		}

		static MadLevelConfiguration.Level NextInGroup(Type levelType) {
			MadLevelConfiguration.Level current = activeConfiguration.FindLevelByName(currentLevelName);
			return activeConfiguration.levels.Where(level => level.groupId == current.groupId && level.type == levelType && level.order > current.order).OrderBy(level => level.order).FirstOrDefault();
		}

		public static bool HasNextInGroup(Type levelType) {
			return NextInGroup(levelType) != null;
		}

		public static void LoadNextInGroup(Type levelType) {
			LoadLevelByName(NextInGroup(levelType).name);
		}
	}

	public static class MadLevelProfile {
		public static void SetCompleted(string levelName, bool completed) {
			PlayerPrefs.SetInt("completed " + levelName, completed ? 1 : 0);
		}

		public static bool IsCompleted(string levelName) {
			return PlayerPrefs.GetInt("completed " + levelName) == 1;
		}
	}
}
