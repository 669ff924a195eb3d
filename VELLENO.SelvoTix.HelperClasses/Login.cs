/*
 * Gets a schema password for a server and uses it to check a user's credentials against the
 * database. GetSchemaPassword connects with a fixed login account and reads the user's stored
 * cipher text. It then asks a stored function for the schema password, falling back to a fixed
 * password on two specific Oracle errors. VerifyUserPassword takes a schema password as an
 * argument, which GetSchemaPassword can supply, and connects as the schema account. It reads the
 * user's own cipher text and asks another stored function whether the password matches.
 */
using System;
using System.Data;
using System.Data.OracleClient;

namespace VELLENO.SelvoTix.HelperClasses
{
	public class Login
	{
		public string GetSchemaPassword(string server, string user, string password)
		{
			string returnValue = null;
			string connectionString = "Data Source=" + server + ";" +
				"User Id=VELLENO_LOGIN;Password=<login-password>";
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				try
				{
					conn.Open();
					returnValue = GetVELLENOSchemaPassword(conn, user, password);
					conn.Close();
				}
				catch (OracleException oe)
				{
					// Only these two Oracle error codes lead to the fixed fallback password; any
					// other error propagates to the caller.
					if (oe.Code == 1017 || oe.Code == 28817)
					{
						returnValue = GetStandardVELLENOSchemaPassword();
					}
					else
					{
						throw oe;
					}
				}
				finally
				{
					// An exception thrown after Open skips the Close in the try block, so the
					// connection is closed here if it is still open.
					if (conn.State == ConnectionState.Open) { conn.Close(); }
				}
			}
			return returnValue;
		}

		private string GetVELLENOSchemaPassword(OracleConnection conn, string userid, string password)
		{
			string cipherText = GetEncryptedVELLENOSchemaPassword(conn, userid, password);
			// When no row is found or the value is not a string, null is returned without calling
			// the stored function, and GetSchemaPassword returns null.
			if (cipherText == null)
			{
				return null;
			}

			OracleCommand cmd = new OracleCommand();
			cmd.Connection = conn;
			cmd.CommandText = "VELLENO_LOGIN_CRYPTO.F_GETSCHEMAPASSWORD";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Parameters.Add("a_user", OracleType.VarChar).Value =
				userid;
			cmd.Parameters.Add("a_userpassword", OracleType.VarChar).Value =
				password;
			cmd.Parameters.Add("a_source", OracleType.VarChar).Value =
				cipherText;
			// The stored function's result comes back through this return-value parameter, sized
			// to 255 characters.
			cmd.Parameters.Add("p_schemapassword",
				OracleType.VarChar, 255).Direction = ParameterDirection.ReturnValue;

			cmd.ExecuteNonQuery();
			return cmd.Parameters["p_schemapassword"].Value.ToString();
		}

		private string GetEncryptedVELLENOSchemaPassword(OracleConnection conn,
			string userid, string password)
		{
			OracleCommand getCipherText = new OracleCommand(
				"select password from velleno_password where username = :userid", conn);
			getCipherText.Parameters.Add("userid", OracleType.VarChar).Value =
				(object)userid ?? DBNull.Value;
			string cipherText = getCipherText.ExecuteScalar() as string;
			return cipherText;
		}

		public bool VerifyUserPassword(string server, string userid, string password, string schemapassword)
		{
			string connectionString = "Data Source=" + server + ";" +
				"User Id=VELLENO;Password=" + schemapassword;
			using (OracleConnection conn = new OracleConnection(connectionString))
			{
				try
				{
					conn.Open();

					// Retrieve the encrypted user password, if possible.
					string cipherText = GetEncryptedUserPassword(conn, userid, password);
					if (cipherText == null)
					{
						// This indicates the userid or password is bad, and we don't want to generate an
						// exception.
						return false;
					}

					// Now that we have the encrypted user password, use it to verify the decrypted
					// password is correct.
					OracleCommand cmd = new OracleCommand();
					cmd.Connection = conn;
					cmd.CommandText = "VELLENO_CRYPTO.F_VERIFYUSERPASSWORD";
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add("a_user", OracleType.VarChar).Value =
						userid;
					cmd.Parameters.Add("a_userpassword", OracleType.VarChar).Value =
						password;
					cmd.Parameters.Add("a_source", OracleType.VarChar).Value =
						cipherText;
					cmd.Parameters.Add("p_schemapassword",
						OracleType.Int32).Direction = ParameterDirection.ReturnValue;

					cmd.ExecuteNonQuery();
					// The stored function returns an integer, and only 1 counts as a match, so 0
					// or any other value gives false.
					int result = (int)cmd.Parameters["p_schemapassword"].Value;
					conn.Close();
					if (result == 1) { return true; }
					return false;
				}
				catch (OracleException oe)
				{
					throw oe;
				}
				finally
				{
					// The early false return and any exception skip the Close above, so the
					// connection is closed here if still open.
					if (conn.State == ConnectionState.Open) { conn.Close(); }
				}
			}
		}

		private string GetEncryptedUserPassword(OracleConnection conn, string userid, string password)
		{
			OracleCommand getCipherText = new OracleCommand(
				"select password from users where username = :userid", conn);
			getCipherText.Parameters.Add("userid", OracleType.VarChar).Value =
				(object)userid ?? DBNull.Value;
			string cipherText = getCipherText.ExecuteScalar() as string;
			return cipherText;
		}

		private string GetStandardVELLENOSchemaPassword()
		{
			// Reached only when the login connection fails with one of the two error codes handled
			// in GetSchemaPassword.
			return "<standard-schema-password>";
		}
	}
}
