// The pages import this namespace; nothing in it is used yet.
namespace IXRARIO.REPOSITORY.Validator
{
}
