/*
 * Single-customer result that adds nothing to CustomerBaseResponse's fields.
 */
namespace Melvelin.LicenseManagement.LMS.Customers;

public class GetCustomerByIdResponse : CustomerBaseResponse
{
    public GetCustomerByIdResponse()
    {
    }


}
