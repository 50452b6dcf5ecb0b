/*
 * Creates, updates, lists, fetches and deletes member-uploaded person courses. Create and update
 * return a DTO, while fetch and delete each address one course by its Guid.
 */
using MemberManager.Data.DataContracts.Web;

namespace MemberManager.MemberPortal.Client.Services.Interfaces;

public interface IMemberUploadedPersonCourseClient
{
    Task<MemberUploadedPersonCourseDto> CreatePersonCourseAsync(MemberUploadedPersonCourseDto memberUploadedPersonCourse);
 
    Task<MemberUploadedPersonCourseDto> UpdatePersonCourseAsync(MemberUploadedPersonCourseDto memberUploadedPersonCourse);
    
    Task<List<MemberUploadedPersonCourseDto>> GetMemberUploadedPersonCoursesAsync();
    
    Task<MemberUploadedPersonCourseDto> GetMemberUploadedPersonCourseAsync(Guid memberUploadedPersonCourseId);

    Task DeleteMemberUploadedPersonCourseAsync(Guid memberUploadedPersonCourseId);
}
