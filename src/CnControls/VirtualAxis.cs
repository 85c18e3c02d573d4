namespace CnControls
{
	/* Holds the data for the virtual axis based on the touch input
	 */
	public class VirtualAxis 
	{
		/// <summary>
		/// A new axis reads zero until Value is set; Value keeps any float as given, without
		/// clamping.
		/// </summary>
		public VirtualAxis( string name ) {
			Name = name;
		}

		/* The name of the virtual axis
		 */
		public string Name { get; set; }

		/* The current value of the virtual axis
		 */
		public float Value
        {
            get { return _value; }
            set { _value = value; }
        }
		
		//---------------------------------------------------------------------
		// Private members
		//---------------------------------------------------------------------		
		float _value;
		
	}	
}
