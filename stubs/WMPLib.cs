// Stand-in for Windows Media Player's COM library (WMPLib): the player is a Windows program that
// does not run here. Its media collection is wmp.txt in the working folder, a song a line:
// UserRating<TAB>SourceURL.
using System.Collections.Generic;
using System.IO;

namespace WMPLib {
  public class WindowsMediaPlayer {
    public IWMPMediaCollection mediaCollection = new IWMPMediaCollection();
  }

  public class WindowsMediaPlayerClass : WindowsMediaPlayer {
    public WindowsMediaPlayerClass() {
      foreach (var line in File.ReadAllLines("wmp.txt")) {
        mediaCollection.getAll().Add(new IWMPMedia(line.Split('\t')));
      }
    }
  }

  public class IWMPMediaCollection {
    IWMPPlaylist all = new IWMPPlaylist();

    public IWMPPlaylist getAll() { return all; }
  }

  public class IWMPPlaylist : List<IWMPMedia> {
    public int count { get { return Count; } }
  }

  public class IWMPMedia {
    string userRating;
    public string sourceURL;

    public IWMPMedia(string[] fields) {
      userRating = fields[0];
      sourceURL = fields[1];
    }

    /// <summary>
    /// Other attributes give empty strings here, unlike Windows Media Player.
    /// </summary>
    public string getItemInfo(string name) {
      if (name == "UserRating") return userRating;
      return "";
    }
  }
}
