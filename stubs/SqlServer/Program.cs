// Stand-in de SQL Server: SQL Server no se consigue en estas maquinas y PostgreSQL si.
// Habla TDS 7.4 con el SqlClient de Mono en 127.0.0.1 (puerto SQLSERVER_PUERTO, 1433 por
// defecto) y pasa cada llamada a un procedimiento almacenado a la funcion de PostgreSQL del
// mismo nombre (POSTGRES_HOST / POSTGRES_PUERTO, 127.0.0.1:5432 por defecto):
// - LOGIN7: usuario y contraseña se comprueban abriendo una conexion de PostgreSQL como ese
//   rol, a la base de datos pedida; si falla, error de login 18456 como SQL Server.
// - RPC "spX @A=..." => SELECT * FROM spx(a => ...); los parametros marcados "default" no se
//   pasan, para que la funcion use su valor por defecto.
// - Las filas vuelven como filas TDS; un error de PostgreSQL vuelve como ERROR de TDS.
// Solo lo que usan los DAL de Persistencia.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

int puerto = int.Parse(Environment.GetEnvironmentVariable("SQLSERVER_PUERTO") ?? "1433");
string pgHost = Environment.GetEnvironmentVariable("POSTGRES_HOST") ?? "127.0.0.1";
string pgPuerto = Environment.GetEnvironmentVariable("POSTGRES_PUERTO") ?? "5432";

var escucha = new TcpListener(IPAddress.Loopback, puerto);
escucha.Start();
Console.WriteLine($"SQL Server stand-in escuchando en 127.0.0.1:{puerto}");
while (true)
{
    TcpClient cliente = await escucha.AcceptTcpClientAsync();
    _ = Task.Run(async () =>
    {
        try { using (cliente) await new SesionTds(cliente.GetStream(), pgHost, pgPuerto).Atender(); }
        catch (Exception ex) when (ex is IOException or EndOfStreamException or SocketException) { }
        catch (Exception ex) { Console.Error.WriteLine(ex); }
    });
}

class SesionTds(NetworkStream red, string pgHost, string pgPuerto)
{
    const byte TipoRespuesta = 0x04;
    int tamañoPaquete = 4096;
    NpgsqlConnection? pg;

    public async Task Atender()
    {
        try
        {
            while (true)
            {
                (byte tipo, byte[] datos) = await LeerMensaje();
                switch (tipo)
                {
                    case 0x12: await Enviar(Prelogin()); break;
                    case 0x10: if (!await Login(datos)) return; break;
                    case 0x03: await Enviar(await Rpc(datos)); break;
                    case 0x06: await Enviar(Done(0xFD, 0x0020, 0)); break;
                    // Any other message type, SQL batches included, gets an error and the session
                    // goes on, whereas SQL Server runs a batch.
                    default: await Enviar(Error(0, 16, $"Tipo de mensaje TDS {tipo:X2} no soportado", 0xFD)); break;
                }
            }
        }
        finally { pg?.Dispose(); }
    }

    async Task<(byte, byte[])> LeerMensaje()
    {
        var datos = new MemoryStream();
        byte[] cabecera = new byte[8];
        byte tipo, estado;
        do
        {
            await red.ReadExactlyAsync(cabecera);
            tipo = cabecera[0];
            estado = cabecera[1];
            byte[] cuerpo = new byte[(cabecera[2] << 8 | cabecera[3]) - 8];
            await red.ReadExactlyAsync(cuerpo);
            datos.Write(cuerpo);
        } while ((estado & 0x01) == 0);
        return (tipo, datos.ToArray());
    }

    async Task Enviar(byte[] datos)
    {
        int maximo = tamañoPaquete - 8, id = 1;
        for (int desde = 0; desde < datos.Length || desde == 0; desde += maximo)
        {
            int largo = Math.Min(maximo, datos.Length - desde);
            bool ultimo = desde + largo >= datos.Length;
            byte[] paquete = new byte[largo + 8];
            paquete[0] = TipoRespuesta;
            paquete[1] = (byte)(ultimo ? 0x01 : 0x00);
            paquete[2] = (byte)((largo + 8) >> 8);
            paquete[3] = (byte)(largo + 8);
            paquete[6] = (byte)id++;
            Array.Copy(datos, desde, paquete, 8, largo);
            await red.WriteAsync(paquete);
            if (ultimo) break;
        }
    }

    // Respuesta al PRELOGIN: VERSION, ENCRYPTION = no soportada (el login viaja sin TLS), INSTOPT, THREADID, MARS.
    // En esta tabla, offset y largo de cada opcion van en big-endian.
    static byte[] Prelogin()
    {
        byte[][] opciones = [[11, 0, 0, 0, 0, 0], [0x02], [0x00], [], [0x00]];
        var tabla = new MemoryStream();
        var valores = new MemoryStream();
        int inicio = opciones.Length * 5 + 1;
        for (int i = 0; i < opciones.Length; i++)
        {
            int offset = inicio + (int)valores.Length;
            tabla.Write([(byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)opciones[i].Length]);
            valores.Write(opciones[i]);
        }
        tabla.WriteByte(0xFF);
        valores.WriteTo(tabla);
        return tabla.ToArray();
    }

    async Task<bool> Login(byte[] d)
    {
        tamañoPaquete = BitConverter.ToInt32(d, 8);
        string Texto(int posicion) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, posicion), BitConverter.ToUInt16(d, posicion + 2) * 2);
        string usuario = Texto(40);
        byte[] clave = d.AsSpan(BitConverter.ToUInt16(d, 44), BitConverter.ToUInt16(d, 46) * 2).ToArray();
        for (int i = 0; i < clave.Length; i++)
        {
            int b = clave[i] ^ 0xA5;
            clave[i] = (byte)((b & 0x0F) << 4 | b >> 4);
        }
        string baseDatos = Texto(68);
        try
        {
            var cadena = new NpgsqlConnectionStringBuilder
            {
                Host = pgHost, Port = int.Parse(pgPuerto), Database = baseDatos,
                Username = usuario, Password = Encoding.Unicode.GetString(clave),
                Pooling = false                      // SqlClient ya tiene su pool; cada login se comprueba de nuevo
            };
            pg = new NpgsqlConnection(cadena.ConnectionString);
            await pg.OpenAsync();
        }
        catch (Exception ex) when (ex is NpgsqlException or ArgumentException)
        {
            await Enviar(Error(18456, 14, $"Login failed for user '{usuario}'.", 0xFD));
            return false;
        }
        var r = new Escritor();
        r.Byte(0xE3); r.UShort((ushort)(3 + 2 * baseDatos.Length)); r.Byte(1); r.BVarchar(baseDatos); r.Byte(0);
        r.Byte(0xE3); r.UShort(8); r.Byte(7); r.Byte(5); r.Bytes(Collation); r.Byte(0);
        string paquete = tamañoPaquete.ToString();
        r.Byte(0xE3); r.UShort((ushort)(3 + 2 * paquete.Length)); r.Byte(4); r.BVarchar(paquete); r.Byte(0);
        const string programa = "Microsoft SQL Server";
        r.Byte(0xAD); r.UShort((ushort)(10 + 2 * programa.Length)); r.Byte(1); r.Bytes([0x74, 0, 0, 4]);
        r.BVarchar(programa); r.Bytes([11, 0, 0, 0]);
        r.Bytes(Done(0xFD, 0, 0));
        await Enviar(r.ToArray());
        return true;
    }

    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];

    async Task<byte[]> Rpc(byte[] d)
    {
        var l = new Lector(d);
        l.Saltar((int)l.UInt() - 4);                  // ALL_HEADERS (su largo se incluye a si mismo)
        int largoNombre = l.UShort();
        if (largoNombre == 0xFFFF) return Error(0, 16, "Procedimientos especiales no soportados", 0xFE);
        string procedimiento = l.Texto(largoNombre);
        l.UShort();                                   // opciones
        using var cmd = new NpgsqlCommand { Connection = pg };
        var argumentos = new List<string>();
        while (!l.Fin)
        {
            string nombre = l.Texto(l.Byte()).TrimStart('@');
            bool porDefecto = (l.Byte() & 0x02) != 0;
            object valor = l.Valor();
            if (porDefecto) continue;
            argumentos.Add($"{Identificador(nombre)} => @{nombre}");
            cmd.Parameters.Add(new NpgsqlParameter(nombre, valor));
        }
        cmd.CommandText = $"SELECT * FROM {Identificador(procedimiento)}({string.Join(", ", argumentos)})";
        try
        {
            await using var lector = await cmd.ExecuteReaderAsync();
            var r = new Escritor();
            if (!(lector.FieldCount == 1 && lector.GetDataTypeName(0) == "void"))
            {
                var tipos = Enumerable.Range(0, lector.FieldCount).Select(lector.GetFieldType).ToArray();
                r.Byte(0x81); r.UShort((ushort)tipos.Length);
                for (int i = 0; i < tipos.Length; i++)
                {
                    r.UInt(0); r.UShort(0x0001 | 0x0008);     // usuario, flags: nullable + updateable desconocido
                    r.TipoInfo(tipos[i]);
                    r.BVarchar(lector.GetName(i));
                }
                long filas = 0;
                while (await lector.ReadAsync())
                {
                    r.Byte(0xD1);
                    for (int i = 0; i < tipos.Length; i++) r.Valor(tipos[i], lector.GetValue(i));
                    filas++;
                }
                r.Bytes(Done(0xFF, 0x0010, filas));
            }
            // The return status is always 0 in this stub, while SQL Server sends the value the
            // procedure returns.
            r.Byte(0x79); r.UInt(0);
            r.Bytes(Done(0xFE, 0, 0));
            return r.ToArray();
        }
        catch (PostgresException ex)
        {
            // Every PostgreSQL error comes back as number 50000 with class 16, whatever its cause;
            // SQL Server gives each error its own number and class.
            return Error(50000, 16, ex.MessageText, 0xFE);
        }
    }

    /// <summary>
    /// Only names made of ASCII letters, digits and underscores pass, lowercased. A
    /// schema-qualified name such as dbo.spX throws and ends the session, whereas SQL Server
    /// accepts it.
    /// </summary>
    static string Identificador(string nombre) =>
        nombre.Length > 0 && nombre.All(c => char.IsAsciiLetterOrDigit(c) || c == '_') ? nombre.ToLowerInvariant()
        : throw new InvalidDataException($"Nombre no valido: {nombre}");

    static byte[] Done(byte token, ushort estado, long filas)
    {
        var r = new Escritor();
        r.Byte(token); r.UShort(estado); r.UShort(0); r.Bytes(BitConverter.GetBytes(filas));
        return r.ToArray();
    }

    static byte[] Error(int numero, byte clase, string mensaje, byte tokenFin)
    {
        var r = new Escritor();
        const string servidor = "TURNOS";
        r.Byte(0xAA); r.UShort((ushort)(4 + 1 + 1 + 2 + 2 * mensaje.Length + 1 + 2 * servidor.Length + 1 + 4));
        r.UInt((uint)numero); r.Byte(1); r.Byte(clase);
        r.UShort((ushort)mensaje.Length); r.Bytes(Encoding.Unicode.GetBytes(mensaje));
        r.BVarchar(servidor); r.BVarchar(""); r.UInt(1);
        r.Bytes(Done(tokenFin, 0x0002, 0));
        return r.ToArray();
    }

    // Lectura de los valores de un RPC: solo los tipos que manda este SqlClient.
    class Lector(byte[] d)
    {
        int p;
        public bool Fin => p >= d.Length;
        public void Saltar(int n) => p += n;
        public byte Byte() => d[p++];
        public ushort UShort() { p += 2; return BitConverter.ToUInt16(d, p - 2); }
        public uint UInt() { p += 4; return BitConverter.ToUInt32(d, p - 4); }
        public string Texto(int caracteres) { p += caracteres * 2; return Encoding.Unicode.GetString(d, p - caracteres * 2, caracteres * 2); }

        public object Valor()
        {
            byte tipo = Byte();
            switch (tipo)
            {
                case 0x26:                                   // INTN
                case 0x68:                                   // BITN
                case 0x6F:                                   // DATETIMN
                {
                    Byte();
                    int largo = Byte();
                    if (largo == 0) return DBNull.Value;
                    p += largo;
                    if (tipo == 0x68) return d[p - 1] != 0;
                    if (tipo == 0x6F)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, p - 8)).AddMilliseconds(BitConverter.ToUInt32(d, p - 4) * 10 / 3.0);
                    return largo switch { 1 => d[p - 1], 2 => BitConverter.ToInt16(d, p - 2), 4 => BitConverter.ToInt32(d, p - 4), _ => (object)BitConverter.ToInt64(d, p - 8) };
                }
                case 0xE7:                                   // NVARCHAR
                {
                    UShort(); p += 5;
                    int largo = UShort();
                    if (largo == 0xFFFF) return DBNull.Value;
                    return Texto(largo / 2);
                }
                // A parameter of any other type throws and ends the session, unlike SQL Server,
                // which takes every parameter type.
                default: throw new InvalidDataException($"Tipo de parametro TDS {tipo:X2} no soportado");
            }
        }
    }

    class Escritor
    {
        readonly MemoryStream m = new();
        public byte[] ToArray() => m.ToArray();
        public void Byte(byte b) => m.WriteByte(b);
        public void Bytes(byte[] b) => m.Write(b);
        public void UShort(ushort v) => m.Write(BitConverter.GetBytes(v));
        public void UInt(uint v) => m.Write(BitConverter.GetBytes(v));
        public void BVarchar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>
        /// Columns whose CLR type is not int, long, short, bool or a date or time type go out as
        /// nvarchar(4000) holding their ToString. Date and time columns go out as datetime. SQL
        /// Server sends decimal, float, date, time and other columns with their own TDS types.
        /// </summary>
        public void TipoInfo(Type t)
        {
            if (t == typeof(int)) { Byte(0x26); Byte(4); }
            else if (t == typeof(long)) { Byte(0x26); Byte(8); }
            else if (t == typeof(short)) { Byte(0x26); Byte(2); }
            else if (t == typeof(bool)) { Byte(0x68); Byte(1); }
            else if (t == typeof(DateTime) || t == typeof(DateOnly) || t == typeof(TimeOnly)) { Byte(0x6F); Byte(8); }
            else { Byte(0xE7); UShort(8000); Bytes(Collation); }
        }

        public void Valor(Type t, object v)
        {
            bool nulo = v is DBNull;
            if (t == typeof(int) || t == typeof(long) || t == typeof(short))
            {
                if (nulo) { Byte(0); return; }
                byte[] b = t == typeof(int) ? BitConverter.GetBytes((int)v) : t == typeof(long) ? BitConverter.GetBytes((long)v) : BitConverter.GetBytes((short)v);
                Byte((byte)b.Length); Bytes(b);
            }
            else if (t == typeof(bool)) { if (nulo) Byte(0); else { Byte(1); Byte((bool)v ? (byte)1 : (byte)0); } }
            else if (t == typeof(DateTime) || t == typeof(DateOnly) || t == typeof(TimeOnly))
            {
                if (nulo) { Byte(0); return; }
                // una hora (time) viaja como datetime del 01/01/1900, como la guarda SQL Server
                DateTime f = v switch
                {
                    TimeOnly hora => new DateTime(1900, 1, 1) + hora.ToTimeSpan(),
                    DateOnly dia => dia.ToDateTime(TimeOnly.MinValue),
                    _ => (DateTime)v
                };
                TimeSpan desde1900 = f - new DateTime(1900, 1, 1);
                Byte(8);
                Bytes(BitConverter.GetBytes((int)Math.Floor(desde1900.TotalDays)));
                Bytes(BitConverter.GetBytes((uint)Math.Round((desde1900 - TimeSpan.FromDays(Math.Floor(desde1900.TotalDays))).TotalMilliseconds * 3 / 10)));
            }
            else
            {
                if (nulo) { UShort(0xFFFF); return; }
                byte[] b = Encoding.Unicode.GetBytes(v.ToString()!);
                UShort((ushort)b.Length); Bytes(b);
            }
        }
    }
}
