/*
 * Reads and writes templates and template groups through one shared instance from GetInstance.
 * Each method opens its own connection from Utils.ConnectionString and runs one parameterized
 * command or adapter fill. A SqlException becomes a warning box, and the loaders then return null.
 * GetAllTemplates feeds a list whose edits UpdateTable writes back row by row through
 * DeleteTemplate and UpdateRow.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace PritaTec
{
   internal class TemplateWrapper
   {
      /// <summary>
      /// Column names of the Template table as the queries spell them, for indexing returned rows.
      /// </summary>
      public class TemplateColumns
      {
         public static String Id = "tem_Id";
         public static String GroupID = "tem_grpID";
         public static String Name = "tem_Name";
         public static String Description = "tem_Description";
         public static String CreateDate = "tem_CreateDate";
         public static String ModifyDate = "tem_ModifyDate";
         public static String Default = "tem_Default";
         public static String Template = "tem_Template";
      }

      public class GroupNames
      {
         public static String Id = "tgr_Id";
         public static String Name = "tgr_Name";
         public static String Description = "tgr_Description";
      }

      private static TemplateWrapper _instance = null;

      private String saveQuery = @"
			IF (@tem_Id IN (SELECT tem_Id FROM Template))
				BEGIN	
					IF @tem_Default = 1
						BEGIN
							UPDATE Template
							SET tem_Default = 0 
							WHERE tem_grpID = @tem_grpID
						END

					UPDATE Template
					SET 
						tem_Name 		= @tem_Name, 
						tem_Description	= @tem_Description, 
						tem_ModifyDate	= getdate(), 
						tem_Default		= @tem_Default, 
						tem_Template	= @tem_Template
					WHERE
						tem_Id			= @tem_Id
				END		
			ELSE
				BEGIN
					IF @tem_Default = 1
						BEGIN
							UPDATE Template
							SET tem_Default = 0
							WHERE tem_grpID = @tem_grpID
						END

					INSERT INTO Template (tem_Id, tem_grpID, tem_Name, tem_Description, tem_CreateDate, tem_ModifyDate, tem_Default, tem_Template)
					VALUES (@tem_Id, @tem_grpID, @tem_Name, @tem_Description, getdate(), getdate(), @tem_Default, @tem_Template)
				END		
		";

      /// <summary>
      /// The LEFT JOIN keeps templates without a matching group, giving them a null tem_GroupName;
      /// tem_Template is left out.
      /// </summary>
      private String loadAllQuery = @"
			SELECT 
				tem_Id, tem_Name, tgr_Name as tem_GroupName, tem_CreateDate, 
				tem_ModifyDate, tem_Description, tem_Default 
			FROM Template
			LEFT JOIN TemplateGroup ON tem_grpID = tgr_Id		
		";

      private TemplateWrapper()
      {
      }

      /// <summary>
      /// Lazily creates the one instance; the private constructor leaves this as the only way to
      /// get one.
      /// </summary>
      public static TemplateWrapper GetInstance()
      {
         if (_instance == null) _instance = new TemplateWrapper();

         return _instance;
      }

      /// <summary>
      /// A SqlException is shown and swallowed; the result tells whether the template was saved.
      /// </summary>
      public bool SaveTemplateInDB(Guid id, String name, String description, Guid group, bool isDefault, String template)
      {
         SqlConnection conn = new SqlConnection(Utils.ConnectionString);
         SqlCommand command = new SqlCommand(saveQuery, conn);

         // Parameter types are inferred from the values: Guid as uniqueidentifier, bool as bit.
         command.Parameters.Add("@tem_Id", id);
         command.Parameters.Add("@tem_grpID", group);
         command.Parameters.Add("@tem_Name", name);
         command.Parameters.Add("@tem_Description", description);
         command.Parameters.Add("@tem_Default", isDefault);
         command.Parameters.Add("@tem_Template", template);

         try
         {
            conn.Open();
            command.ExecuteNonQuery();
            return true;
         }
         catch (SqlException ex)
         {
            MessageBox.Show("Wystąpił prolem podczas łączenia się z bazą danych:\n\n" + ex, Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
         }
         finally
         {
            conn.Close();
         }
      }

      /// <summary>
      /// Returns the first matching row, null after a shown SqlException, or throws a plain
      /// Exception when the id is absent, so callers must handle all three outcomes.
      /// </summary>
      public DataRow LoadTemplateFromDB(Guid id)
      {
         String query = "SELECT tem_grpID, tem_Name, tem_Description, tem_Default,  tem_Template FROM Template WHERE tem_Id = @ID";

         SqlConnection conn = new SqlConnection(Utils.ConnectionString);
         SqlCommand command = new SqlCommand(query, conn);
         command.Parameters.Add("@ID", id);
         SqlDataAdapter adapter = new SqlDataAdapter(command);

         DataTable data = new DataTable();

         try
         {
            adapter.Fill(data);
         }
         catch (SqlException ex)
         {
            MessageBox.Show("Wystąpił prolem podczas łączenia się z bazą danych:\n\n" + ex, Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
         }
         if (data.Rows.Count == 0) throw new Exception("Podany guid: '" + id + "' nie istnieje w bazie danych.");
         
         return data.Rows[0];
      }

      public DataTable GetAllTemplates()
      {
         SqlConnection conn = new SqlConnection(Utils.ConnectionString);
         SqlDataAdapter adapter = new SqlDataAdapter(loadAllQuery, conn);

         DataTable data = new DataTable();

         try 
         {
            adapter.Fill(data);
         }
         catch (SqlException ex)
         {
            MessageBox.Show("Wystąpił prolem podczas łączenia się z bazą danych:\n\n" + ex, Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
         }

         return data;
      }

      /// <summary>
      /// Writes list edits back by RowState: Modified rows go through UpdateRow, Deleted rows
      /// through DeleteTemplate, and Added rows are skipped. Each row uses its own connection
      /// without a transaction, so a SqlException stops the loop with earlier rows already written.
      /// </summary>
      public void UpdateTable(DataTable table)
      {
         try
         {
            foreach (DataRow dr in table.Rows)
            {
               switch (dr.RowState)
               {
                  case DataRowState.Added:
                     break;
                  case DataRowState.Deleted:
                     // A Deleted row's values cannot be read, so the row is restored first to get
                     // tem_Id; it then stays in the table as Unchanged.
                     dr.RejectChanges();
                     DeleteTemplate((Guid)dr["tem_Id"]);
                     break;
                  case DataRowState.Modified:
                     // tem_Default must not be DBNull, since it is unboxed to bool; a DBNull name
                     // becomes an empty string.
                     UpdateRow((Guid)dr["tem_Id"], dr["tem_Name"].ToString(), (bool)dr["tem_Default"]);
                     break;
               }
            }
         }
         catch (SqlException ex)
         {
            MessageBox.Show("Wystąpił prolem podczas łączenia się z bazą danych:\n\n" + ex, Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
      }

      private void DeleteTemplate(Guid id)
      {
         SqlConnection conn = new SqlConnection(Utils.ConnectionString);
         SqlCommand command = new SqlCommand("DELETE FROM Template WHERE tem_Id = @ID", conn);

         command.Parameters.Add("@ID", id);

         try
         {
            conn.Open();
            command.ExecuteNonQuery();
         }
         finally
         {
            conn.Close();
         }
      }

      /// <summary>
      /// Like saveQuery, setting tem_Default first clears it on the other templates of the group.
      /// </summary>
      private void UpdateRow(Guid id, String name, bool isDefault)
      {
         SqlConnection conn = new SqlConnection(Utils.ConnectionString);
         SqlCommand command = new SqlCommand("IF @Default = 1 " +
                                             "UPDATE Template SET tem_Default = 0 " +
                                             "WHERE tem_grpID = (SELECT tem_grpID FROM Template WHERE tem_Id = @ID) " +
                                             "UPDATE Template " +
                                             "SET tem_Name = @Name, tem_Default = @Default " +
                                             "WHERE tem_Id = @ID", conn);

         command.Parameters.Add("@ID", id);
         command.Parameters.Add("@Name", name);
         command.Parameters.Add("@Default", isDefault);

         try
         {
            conn.Open();
            command.ExecuteNonQuery();
         }
         finally
         {
            conn.Close();
         }
      }

      /// <summary>
      /// Returns all groups ordered by name, or null after a shown SqlException.
      /// </summary>
      public DataTable GetGroups()
      {
         SqlConnection conn = new SqlConnection(Utils.ConnectionString);

         SqlDataAdapter adapter = new SqlDataAdapter("SELECT * FROM TemplateGroup ORDER BY tgr_Name", conn);
         
         DataTable data = new DataTable();

         try
         {
            adapter.Fill(data);
         }
         catch (SqlException ex)
         {
            MessageBox.Show("Wystąpił prolem podczas łączenia się z bazą danych:\n\n" + ex, Utils.LibraryName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
         }

         return data;
      }
   }
}
