/*
 * Two classes with no members and no data.
 */
namespace Obsalin
{
    public class IndonetworkUserImages
    {
    }

    public class IndonetworkShowroomAddress
    {
    }
}
