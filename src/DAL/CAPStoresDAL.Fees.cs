using System;
using System.Data;

namespace NsCAPDAL
{
    public partial class CAPStoresDAL
    {
        public DataTable GetHostelDefaultersList(string roomNo, int hostelId)
        {
            throw new NotImplementedException("Fees and bills: fee payment, monthly bill generation, application form, fee defaulters");
        }

        public DataTable GetHostelDefaultersList(int courseId, int branchId, int semesterId)
        {
            throw new NotImplementedException("Fees and bills: fee payment, monthly bill generation, application form, fee defaulters");
        }

        public DataTable GetHostelDueAmountByRollNo(string rollNo, string monthName)
        {
            throw new NotImplementedException("Fees and bills: fee payment, monthly bill generation, application form, fee defaulters");
        }

        public string InsertHostelFeePayment(string rollNo, string monthName, int totalAmount, int amountPaid, int cautionDeposit)
        {
            throw new NotImplementedException("Fees and bills: fee payment, monthly bill generation, application form, fee defaulters");
        }

        public string GenerateHostelMonthlyBill(string month, int year, int electricityCharges, int waterCharges, int miscCharges)
        {
            throw new NotImplementedException("Fees and bills: fee payment, monthly bill generation, application form, fee defaulters");
        }
    }
}
