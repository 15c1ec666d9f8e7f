/// <summary>
/// One row of the achievement picture table: the page title and the picture's texture name.
/// </summary>
public struct rEffortPic
{
    public string Pic_Name;
    public string Effort_Pic;
}
