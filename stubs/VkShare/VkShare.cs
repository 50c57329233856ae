// Stand-in for the VK wall-post service: there is no VK here, so it prints the post and its
// attachments, one a line, to standard output.
using System;

namespace RutzIOSVersion
{
	public static class VkShare
	{
		/// <summary>Posts text with its attachments (photo ids, links) on the player's wall.</summary>
		public static void TryPost(string text, string[] attachments, object context)
		{
			Console.WriteLine("VK post: " + text);
			foreach (string attachment in attachments)
			{
				Console.WriteLine("VK attachment: " + attachment);
			}
		}
	}
}
