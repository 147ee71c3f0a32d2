// The pages import this namespace; nothing in it is used.
namespace IXRARIO.REPOSITORY.Validator
{
}
