// Stand-in for the GAF animation plug-in's movie clip, not the plug-in: nothing is drawn; it records
// the frame it was sent to and that it plays.
namespace GAF.Core
{
	public class GAFMovieClip : UnityEngine.MonoBehaviour
	{
		public int currentFrame;
		public bool isPlaying;

		public void gotoAndPlay(int frame)
		{
			currentFrame = frame;
			isPlaying = true;
		}
	}
}
