namespace VideoAppPlayer
{
	static partial class Scenes
	{
		static void RegisterPhoto() { }
	}
}
