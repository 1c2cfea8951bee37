namespace Utils.Remote
{
	/// <summary>
	/// An inbound message: its name, its data, and the error the data carries under "error".
	/// </summary>
	public class ApiResponse
	{
		public ApiResponse (string action, ApiObject data)
		{
			Action = action;
			Data = data ?? ApiObject.Empty;
			if (Data.Has ("error")) Error = new global::Models.Error (Data ["error"]);
		}

		public string Action { get; private set; }

		public ApiObject Data { get; private set; }

		public bool HasError
		{
			get { return Error != null; }
		}

		public global::Models.Error Error { get; private set; }
	}
}
