SELECT * FROM Cariler WHERE CariID = @ID;
