/*
 * Declares an enum of entity kinds, including an Unknown member.
 */
namespace Acme.Civil.CivilIL.BO
{
    public enum C3DEntityType
    {
        /// <summary>
        /// Value zero, so default(C3DEntityType) is this member, not Unknown.
        /// </summary>
        Alingment,
        Profile, 
        ProfileMaster,
        ProfileSlave,
        ProfileView,
        AlingmentsIntersectionPoint,
        Unknown
    }
}
