namespace RenlaVik.ConX.Conversation.Utils
{
	/// <summary>
	/// Информация о event-e нажатия на Video Area. Использовать при контакте с Host-ом.
	/// </summary>
	public class VideoAreaClickInfo
	{
		public VideoAreaClickInfo()
		{
		}

		/// <param name="w"> Не используется</param>
		/// <param name="h"> Не используется</param>
		public VideoAreaClickInfo(int x, int y, int w, int h)
		{
			X = x;
			Y = y;
			Width = w;
			Height = h;
		}

		public int X { get; set; }

		public int Y { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }
	}
}
