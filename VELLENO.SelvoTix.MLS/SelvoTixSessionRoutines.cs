/*
 * Works out a user's culture from an Oracle database and maps it through CultureStrings.
 * GetCultureForSelvoTixUser reads the LANG column of the user's USERS row. GetCultureForSession
 * registers the current database session in USER_SESSIONS, runs the INIT_GLOBALS procedure, asks
 * the LANG function and then removes the session row. Oracle, argument and invalid-operation
 * errors are rethrown through ThrowDataException.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace VELLENO.SelvoTix.MLS {
	public static class SelvoTixSessionRoutines {
		public static string GetCultureForSelvoTixUser(string user, string connectionString) {
			object returnValue = null;

			using (OracleConnection conn = new OracleConnection(connectionString)) {
				try {
					OracleCommand cmd = new OracleCommand("SELECT LANG FROM USERS WHERE USERNAME=:username", conn);
					cmd.Parameters.AddWithValue("username", (object)user ?? DBNull.Value);
					conn.Open();
					returnValue = cmd.ExecuteScalar();
				}
				catch (OracleException oe)
				{ ThrowDataException(oe); }
				catch (ArgumentException ae)
				{ ThrowDataException(ae); }
				catch (InvalidOperationException ie)
				{ ThrowDataException(ie); }
				finally
				{ if( conn.State == ConnectionState.Open ) conn.Close(); }
			}

			// ExecuteScalar gives null when no row matches and DBNull when LANG is null. DBNull
			// turns into an empty string, which the mapping also sends to "de_DE".
			if (returnValue != null)
				return CultureStrings.GetDotNetStringForSelvoTixString(returnValue.ToString());
			else
				return "de_DE";
		}
		public static string GetCultureForSession(string user, string connectionString) {
			string culture = "de_DE";

			using (OracleConnection conn = new OracleConnection(connectionString)) {
				try {
					// USERENV('SESSIONID') identifies the current database session, and the same
					// connection is used for every later step.
					OracleCommand cmd = new OracleCommand("SELECT USERENV('SESSIONID') sid FROM DUAL", conn);
					conn.Open();
					OracleDataReader read = cmd.ExecuteReader();
					read.Read();
					// The cast relies on the provider returning the number as a decimal.
					decimal sid = (decimal)read["sid"];
					// The reader is disposed before the following commands run on the same
					// connection.
					read.Dispose();
					InsertSessionId(sid, user, conn);
						try {
							CallInitGlobals(user, conn);
							culture = CultureStrings.GetDotNetStringForSelvoTixString(ReadLanguage(conn));
						}
						finally {
							// This finally deletes the session row even when INIT_GLOBALS or the
							// LANG call fails. A failed insert never reaches it and goes straight
							// to the outer catch.
							DeleteSessionId(sid, user, conn);
							if (conn.State == ConnectionState.Open)
								conn.Close();
						}
				}
				catch (OracleException oraex)
				{ ThrowDataException(oraex); }
                catch (ArgumentException aex)
                { ThrowDataException(aex); }
                catch (InvalidOperationException ioex)
                { ThrowDataException(ioex); }
			}
			return culture;
		}

		private static void InsertSessionId(decimal sid, string user, OracleConnection conn) {
			string command = "insert into USER_SESSIONS(SID, SIDS, SID_USERNAME) VALUES (" + sid.ToString() + "," + sid.ToString() + ", :sid_username)";
			OracleCommand cmd = new OracleCommand(command, conn);
			cmd.Parameters.AddWithValue("sid_username", (object)user ?? DBNull.Value);
			cmd.ExecuteNonQuery();
			cmd.Dispose();
		}

		private static void DeleteSessionId(decimal sid, string user, OracleConnection conn) {
			string command = "delete from VELLENO.USER_SESSIONS where VELLENO.USER_SESSIONS.SID = " + sid.ToString() + " and VELLENO.USER_SESSIONS.SID_USERNAME = :sid_username";
			OracleCommand cmd = new OracleCommand(command, conn);
			cmd.Parameters.AddWithValue("sid_username", (object)user ?? DBNull.Value);
			cmd.ExecuteNonQuery();
			cmd.Dispose();
		}

		private static void CallInitGlobals(string user, OracleConnection connection) {
			OracleCommand cmd = new OracleCommand();
			cmd.Connection = connection;
			cmd.CommandText = "VELLENO_GLOBALS.INIT_GLOBALS";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.ExecuteNonQuery();
			cmd.Dispose();
		}

		private static string ReadLanguage(OracleConnection connection) {
			OracleCommand cmd = new OracleCommand();
			cmd.Connection = connection;
			cmd.CommandText = "VELLENO_GLOBALS.LANG";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			// The function result comes back through a ReturnValue parameter of up to 255
			// characters. A null result becomes an empty string and so maps to "de_DE".
			cmd.Parameters.Add("lang", OracleType.VarChar, 255).Direction = System.Data.ParameterDirection.ReturnValue;
			cmd.ExecuteNonQuery();
			return cmd.Parameters["lang"].Value.ToString();
		}
		private static void ThrowDataException(Exception e)
		{ throw e; }
	}
}
