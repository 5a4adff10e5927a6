namespace PH
{
    /// <summary>
    /// One button of a SideMenu: an empty ParentControl makes a first-level button, otherwise it
    /// names the first-level button it belongs to; Location orders buttons of one level.
    /// </summary>
    public class ControlInfo
    {
        public string ControlName { get; set; }
        public string Caption { get; set; }
        public int Location { get; set; }
        public string ParentControl { get; set; }
    }
}
