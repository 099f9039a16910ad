namespace org.fentetix.cmcf.gis.engine
{
	/// <summary>
	/// The map layer that shows incidents; a click on an incident raises IncidentClicked with
	/// its id when AllowOpenIncidentByClick is set.
	/// </summary>
	public class IncidentLayer
	{
		public delegate void IncidentClickedEventHandler(object sender, string incidentId);

		public event IncidentClickedEventHandler IncidentClicked;

		private readonly string myName;
		private bool myAllowOpenIncidentByClick = false;

		public IncidentLayer(string name)
		{
			myName = name;
		}

		public bool AllowOpenIncidentByClick
		{
			set { myAllowOpenIncidentByClick = value; }
		}

		/// <summary>
		/// Called by the map when an incident of this layer is clicked.
		/// </summary>
		internal void OnIncidentClicked(string incidentId)
		{
			IncidentClickedEventHandler handler = IncidentClicked;
			if (myAllowOpenIncidentByClick && handler != null)
			{
				handler(this, incidentId);
			}
		}

		public override string ToString()
		{
			return myName;
		}
	}
}
