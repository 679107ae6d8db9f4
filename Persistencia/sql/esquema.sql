-- Base de datos Turnos: tablas y los procedimientos almacenados que llaman los DAL de
-- Persistencia, escritos como funciones de PostgreSQL (el stand-in de SQL Server de
-- stubs/SqlServer traduce cada "EXEC spX @A = ..." a "SELECT * FROM spx(a => ...)").
-- Los parametros que el DAL manda sin valor llegan como "default": todos tienen DEFAULT NULL.
-- Dentro de cada funcion los parametros se nombran con el nombre de la funcion delante
-- (spx.codigo), para no confundirlos con las columnas de las tablas.

CREATE TABLE servicios (codigo serial PRIMARY KEY, nombre text NOT NULL, email text, telefonos text,
    codigopostal text, establecimiento int NOT NULL);
CREATE TABLE provincias (codigo int PRIMARY KEY, nombre text NOT NULL);
CREATE TABLE localidades (codigo int PRIMARY KEY, nombre text NOT NULL, provincia int NOT NULL REFERENCES provincias);
CREATE TABLE barrios (codigo int PRIMARY KEY, nombre text NOT NULL, localidad int NOT NULL REFERENCES localidades);
CREATE TABLE religiones (codigo int PRIMARY KEY, nombre text NOT NULL);
CREATE TABLE estadocivil (codigo int PRIMARY KEY, nombre text NOT NULL);
CREATE TABLE ocupaciones (codigo int PRIMARY KEY, nombre text NOT NULL);
CREATE TABLE mutuales (codigo int PRIMARY KEY, nombre text NOT NULL);
CREATE TABLE especialidades (codigo int PRIMARY KEY, nombre text NOT NULL, web bool NOT NULL DEFAULT true);

-- usuario: el login de base de datos con el que el prestador entra al sitio
CREATE TABLE prestadores (codigo int PRIMARY KEY, nombre text NOT NULL, especialidad int NOT NULL REFERENCES especialidades,
    lugaratencion text, notaweb text, usuario text UNIQUE, web bool NOT NULL DEFAULT true);

-- horarios de atencion por dia (De/Ha = desde/hasta, M/T = mañana/tarde) y si se publican en la web
CREATE TABLE prestadoresturnos (prestador int PRIMARY KEY REFERENCES prestadores,
    domdem time, domham time, domdet time, domhat time, domwebm bool NOT NULL DEFAULT false, domwebt bool NOT NULL DEFAULT false,
    lundem time, lunham time, lundet time, lunhat time, lunwebm bool NOT NULL DEFAULT true, lunwebt bool NOT NULL DEFAULT true,
    mardem time, marham time, mardet time, marhat time, marwebm bool NOT NULL DEFAULT true, marwebt bool NOT NULL DEFAULT true,
    miedem time, mieham time, miedet time, miehat time, miewebm bool NOT NULL DEFAULT true, miewebt bool NOT NULL DEFAULT true,
    juedem time, jueham time, juedet time, juehat time, juewebm bool NOT NULL DEFAULT true, juewebt bool NOT NULL DEFAULT true,
    viedem time, vieham time, viedet time, viehat time, viewebm bool NOT NULL DEFAULT true, viewebt bool NOT NULL DEFAULT true,
    sabdem time, sabham time, sabdet time, sabhat time, sabwebm bool NOT NULL DEFAULT false, sabwebt bool NOT NULL DEFAULT false);

-- mutuales con las que el prestador no da turnos por la web
CREATE TABLE prestadoresmutualesnoweb (prestador int REFERENCES prestadores, mutual int REFERENCES mutuales,
    PRIMARY KEY (prestador, mutual));

CREATE TABLE equipos (codigo int PRIMARY KEY, nombre text NOT NULL);
CREATE TABLE estudios (codigo int PRIMARY KEY, nombre text NOT NULL, preparacion text, equipo int NOT NULL REFERENCES equipos,
    domdem time, domham time, domdet time, domhat time, lundem time, lunham time, lundet time, lunhat time,
    mardem time, marham time, mardet time, marhat time, miedem time, mieham time, miedet time, miehat time,
    juedem time, jueham time, juedet time, juehat time, viedem time, vieham time, viedet time, viehat time,
    sabdem time, sabham time, sabdet time, sabhat time);
CREATE TABLE estudiosmutuales (estudio int REFERENCES estudios, mutual int REFERENCES mutuales, PRIMARY KEY (estudio, mutual));

CREATE TABLE pacientes (codigo serial PRIMARY KEY, hc int NOT NULL UNIQUE, documentonro int NOT NULL,
    nombre text NOT NULL, apellido text NOT NULL, mutualcodigo int NOT NULL REFERENCES mutuales,
    domcalle text, domnro text, dompiso text, domdpto text, domcp text, telefono text, telefono2 text,
    provincia int REFERENCES provincias, localidad int REFERENCES localidades, barrio int REFERENCES barrios,
    estadocivil int REFERENCES estadocivil, ocupacion int REFERENCES ocupaciones, religion int REFERENCES religiones,
    sexo text, email text, mutualafiliado text, mutualtipo text, otorgaturnoweb bool NOT NULL DEFAULT true,
    password text NOT NULL);

-- cada turno es un horario de un prestador (y del equipo, si es de estudios); libre hasta que un paciente lo reserva
CREATE TABLE turnos (codigo serial PRIMARY KEY, fecha date NOT NULL, hora time NOT NULL,
    prestador int NOT NULL REFERENCES prestadores, equipo int REFERENCES equipos,
    hc int REFERENCES pacientes (hc), mutual int REFERENCES mutuales, estudio int REFERENCES estudios,
    reservado timestamp, emitiofecha date, emitiohora time, cancelado bool,
    asistio bool NOT NULL DEFAULT false, publicarweb bool NOT NULL DEFAULT true);

-- un turno es libre si se publica en la web, no esta reservado ni cancelado y no tiene paciente
CREATE FUNCTION turnolibre(t turnos) RETURNS bool LANGUAGE sql STABLE AS
$$ SELECT t.publicarweb AND t.reservado IS NULL AND t.cancelado IS NULL AND t.hc IS NULL $$;

CREATE FUNCTION spServiciosSelWeb(codigo int DEFAULT NULL)
RETURNS TABLE ("Nombre" text, "Email" text, "Telefonos" text, "CodigoPostal" text, "establecimiento" int) LANGUAGE sql AS
$$ SELECT nombre, email, telefonos, codigopostal, establecimiento FROM servicios
   WHERE spServiciosSelWeb.codigo IS NULL OR codigo = spServiciosSelWeb.codigo ORDER BY codigo $$;

CREATE FUNCTION spEspecialidadesSelWebIntegrado(codigo int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT e.codigo, e.nombre FROM especialidades e
   WHERE e.codigo = spEspecialidadesSelWebIntegrado.codigo OR (spEspecialidadesSelWebIntegrado.codigo IS NULL AND e.web)
   ORDER BY e.nombre $$;

-- especialidad 0 = todas
CREATE FUNCTION spPrestadoresSelWeb(especialidad int DEFAULT NULL, hc int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text, "NotaWeb" text) LANGUAGE sql AS
$$ SELECT p.codigo, p.nombre, coalesce(p.notaweb, '') FROM prestadores p
   WHERE p.web AND (coalesce(spPrestadoresSelWeb.especialidad, 0) = 0 OR p.especialidad = spPrestadoresSelWeb.especialidad)
   ORDER BY p.nombre $$;

CREATE FUNCTION spPrestadoresSel(codigo int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text, "Especialidad" int, "LugarAtencion" text) LANGUAGE sql AS
$$ SELECT codigo, nombre, especialidad, lugaratencion FROM prestadores
   WHERE spPrestadoresSel.codigo IS NULL OR codigo = spPrestadoresSel.codigo $$;

CREATE FUNCTION spPrestadoresLogin(usuario text DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM prestadores WHERE usuario = spPrestadoresLogin.usuario $$;

-- 0 = el prestador atiende esa mutual por la web
CREATE FUNCTION spPrestadoresMutualesWebControl(prestador int DEFAULT NULL, mutual int DEFAULT NULL)
RETURNS int LANGUAGE sql AS
$$ SELECT count(*)::int FROM prestadoresmutualesnoweb
   WHERE prestador = spPrestadoresMutualesWebControl.prestador AND mutual = spPrestadoresMutualesWebControl.mutual $$;

CREATE FUNCTION spPrestadoresTurnosSel(prestador int DEFAULT NULL)
RETURNS TABLE ("DomDeM" time, "DomHaM" time, "DomDeT" time, "DomHaT" time, "DomWebM" bool, "DomWebT" bool,
    "LunDeM" time, "LunHaM" time, "LunDeT" time, "LunHaT" time, "LunWebM" bool, "LunWebT" bool,
    "MarDeM" time, "MarHaM" time, "MarDeT" time, "MarHaT" time, "MarWebM" bool, "MarWebT" bool,
    "MieDeM" time, "MieHaM" time, "MieDeT" time, "MieHaT" time, "MieWebM" bool, "MieWebT" bool,
    "JueDeM" time, "JueHaM" time, "JueDeT" time, "JueHaT" time, "JueWebM" bool, "JueWebT" bool,
    "VieDeM" time, "VieHaM" time, "VieDeT" time, "VieHaT" time, "VieWebM" bool, "VieWebT" bool,
    "SabDeM" time, "SabHaM" time, "SabDeT" time, "SabHaT" time, "SabWebM" bool, "SabWebT" bool) LANGUAGE sql AS
$$ SELECT domdem, domham, domdet, domhat, domwebm, domwebt, lundem, lunham, lundet, lunhat, lunwebm, lunwebt,
          mardem, marham, mardet, marhat, marwebm, marwebt, miedem, mieham, miedet, miehat, miewebm, miewebt,
          juedem, jueham, juedet, juehat, juewebm, juewebt, viedem, vieham, viedet, viehat, viewebm, viewebt,
          sabdem, sabham, sabdet, sabhat, sabwebm, sabwebt
   FROM prestadoresturnos WHERE prestador = spPrestadoresTurnosSel.prestador $$;

CREATE FUNCTION spPrestadoresSelHorarios(especialidad int DEFAULT NULL)
RETURNS TABLE ("Nombre" text, "DomDeM" time, "DomHaM" time, "DomDeT" time, "DomHaT" time,
    "LunDeM" time, "LunHaM" time, "LunDeT" time, "LunHaT" time, "MarDeM" time, "MarHaM" time, "MarDeT" time, "MarHaT" time,
    "MieDeM" time, "MieHaM" time, "MieDeT" time, "MieHaT" time, "JueDeM" time, "JueHaM" time, "JueDeT" time, "JueHaT" time,
    "VieDeM" time, "VieHaM" time, "VieDeT" time, "VieHaT" time, "SabDeM" time, "SabHaM" time, "SabDeT" time, "SabHaT" time)
LANGUAGE sql AS
$$ SELECT p.nombre, domdem, domham, domdet, domhat, lundem, lunham, lundet, lunhat, mardem, marham, mardet, marhat,
          miedem, mieham, miedet, miehat, juedem, jueham, juedet, juehat, viedem, vieham, viedet, viehat,
          sabdem, sabham, sabdet, sabhat
   FROM prestadores p JOIN prestadoresturnos h ON h.prestador = p.codigo
   WHERE p.web AND p.especialidad = spPrestadoresSelHorarios.especialidad ORDER BY p.nombre $$;

-- con @Codigo: ese turno (para el comprobante); sin el: los dias de hoy en adelante con turnos del prestador y cuantos libres
CREATE FUNCTION spTurnosSelWeb(codigo int DEFAULT NULL, prestador int DEFAULT NULL, hc int DEFAULT NULL,
    fecha timestamp DEFAULT NULL, fechaseleccionada timestamp DEFAULT NULL, mutual int DEFAULT NULL)
RETURNS TABLE ("Fecha" date, "Libres" int, "Hora" time, "HC" int, "Prestador" int, "Mutual" int, "Codigo" int,
    "estudioNombre" text, "estudioPreparacion" text) LANGUAGE sql AS
$$ SELECT t.fecha, NULL::int, t.hora, t.hc, t.prestador, t.mutual, t.codigo, e.nombre, e.preparacion
   FROM turnos t LEFT JOIN estudios e ON e.codigo = t.estudio
   WHERE t.codigo = spTurnosSelWeb.codigo
   UNION ALL
   SELECT t.fecha, (count(*) FILTER (WHERE turnolibre(t)))::int, NULL, NULL, NULL, NULL, NULL, NULL, NULL
   FROM turnos t
   WHERE spTurnosSelWeb.codigo IS NULL AND t.prestador = spTurnosSelWeb.prestador AND t.fecha >= current_date
     AND (spTurnosSelWeb.fecha IS NULL OR t.fecha = spTurnosSelWeb.fecha::date)
   GROUP BY t.fecha ORDER BY 1 $$;

-- todos los turnos del prestador entre @Desde y @Hasta, o del dia @Fecha
CREATE FUNCTION spTurnosSel(codigo int DEFAULT NULL, prestador int DEFAULT NULL, desde timestamp DEFAULT NULL,
    hasta timestamp DEFAULT NULL, equipo int DEFAULT NULL, fecha timestamp DEFAULT NULL, mutual int DEFAULT NULL,
    agendacompleta int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Fecha" date, "Hora" time, "Prestador" int, "Paciente" text, "PacienteCod" int, "HC" int,
    "Reservado" timestamp, "Cancelado" bool, "PublicarWeb" bool) LANGUAGE sql AS
$$ SELECT t.codigo, t.fecha, t.hora, t.prestador, p.apellido || ', ' || p.nombre, p.codigo, t.hc,
          t.reservado, t.cancelado, t.publicarweb
   FROM turnos t LEFT JOIN pacientes p ON p.hc = t.hc
   WHERE t.prestador = spTurnosSel.prestador
     AND t.fecha BETWEEN coalesce(spTurnosSel.desde, spTurnosSel.fecha)::date AND coalesce(spTurnosSel.hasta, spTurnosSel.fecha)::date
   ORDER BY t.fecha, t.hora $$;

CREATE FUNCTION spTurnosUpdWeb(codigo int DEFAULT NULL, hc int DEFAULT NULL, mutualseleccionada int DEFAULT NULL,
    estudio int DEFAULT NULL, emitiofecha timestamp DEFAULT NULL, emitiohora timestamp DEFAULT NULL)
RETURNS void LANGUAGE plpgsql AS
$$ BEGIN
   UPDATE turnos t SET hc = spTurnosUpdWeb.hc, mutual = mutualseleccionada, estudio = spTurnosUpdWeb.estudio,
          reservado = localtimestamp, emitiofecha = spTurnosUpdWeb.emitiofecha::date, emitiohora = spTurnosUpdWeb.emitiohora::time
   WHERE t.codigo = spTurnosUpdWeb.codigo AND turnolibre(t);
   IF NOT FOUND THEN
       RAISE EXCEPTION 'El turno seleccionado ya no está disponible, elija otro horario.';
   END IF;
END $$;

CREATE FUNCTION spEquiposTurnosUpdWeb(codigo int DEFAULT NULL, hc int DEFAULT NULL, mutualseleccionada int DEFAULT NULL,
    estudio int DEFAULT NULL, emitiofecha timestamp DEFAULT NULL, emitiohora timestamp DEFAULT NULL)
RETURNS void LANGUAGE sql AS
$$ SELECT spTurnosUpdWeb(codigo, hc, mutualseleccionada, estudio, emitiofecha, emitiohora) $$;

-- turnos libres del equipo del estudio: sin @Fecha, por dia con cuantos libres; con @Fecha, los de ese dia
CREATE FUNCTION spEquiposTurnosSelWeb(mutual int DEFAULT NULL, estudio int DEFAULT NULL, fecha timestamp DEFAULT NULL)
RETURNS TABLE ("Fecha" date, "Libres" int, "Codigo" int, "Hora" time) LANGUAGE sql AS
$$ WITH libres AS (
       SELECT t.* FROM turnos t JOIN estudios e ON e.equipo = t.equipo
       JOIN estudiosmutuales em ON em.estudio = e.codigo AND em.mutual = spEquiposTurnosSelWeb.mutual
       WHERE e.codigo = spEquiposTurnosSelWeb.estudio AND t.fecha >= current_date AND turnolibre(t))
   SELECT fecha, count(*)::int, NULL::int, NULL::time FROM libres WHERE spEquiposTurnosSelWeb.fecha IS NULL GROUP BY fecha
   UNION ALL
   SELECT NULL, NULL, codigo, hora FROM libres WHERE fecha = spEquiposTurnosSelWeb.fecha::date
   ORDER BY 1, 4 $$;

-- con @Mutual: los estudios que cubre esa mutual; con @Codigo: los horarios de ese estudio
CREATE FUNCTION spEstudiosSelWeb(codigo int DEFAULT NULL, mutual int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text, "DomDeM" time, "DomHaM" time, "DomDeT" time, "DomHaT" time,
    "LunDeM" time, "LunHaM" time, "LunDeT" time, "LunHaT" time, "MarDeM" time, "MarHaM" time, "MarDeT" time, "MarHaT" time,
    "MieDeM" time, "MieHaM" time, "MieDeT" time, "MieHaT" time, "JueDeM" time, "JueHaM" time, "JueDeT" time, "JueHaT" time,
    "VieDeM" time, "VieHaM" time, "VieDeT" time, "VieHaT" time, "SabDeM" time, "SabHaM" time, "SabDeT" time, "SabHaT" time)
LANGUAGE sql AS
$$ SELECT e.codigo, e.nombre, domdem, domham, domdet, domhat, lundem, lunham, lundet, lunhat, mardem, marham, mardet, marhat,
          miedem, mieham, miedet, miehat, juedem, jueham, juedet, juehat, viedem, vieham, viedet, viehat,
          sabdem, sabham, sabdet, sabhat
   FROM estudios e
   WHERE e.codigo = spEstudiosSelWeb.codigo
      OR (spEstudiosSelWeb.codigo IS NULL AND e.codigo IN (SELECT estudio FROM estudiosmutuales WHERE mutual = spEstudiosSelWeb.mutual))
   ORDER BY e.nombre $$;

CREATE FUNCTION spVerificarPrimeraVezWeb(intprestador int DEFAULT NULL, hc int DEFAULT NULL)
RETURNS int LANGUAGE sql AS
$$ SELECT count(*)::int FROM turnos WHERE prestador = intprestador AND hc = spVerificarPrimeraVezWeb.hc
   AND fecha < current_date AND cancelado IS NULL $$;

-- turnos del paciente de hoy en adelante, sin los cancelados
CREATE FUNCTION spTurnosPacienteWeb(hc int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Fecha" date, "Hora" time, "Prestador" text, "Especialidad" text, "Mutual" text) LANGUAGE sql AS
$$ SELECT t.codigo, t.fecha, t.hora, p.nombre, e.nombre, m.nombre
   FROM turnos t JOIN prestadores p ON p.codigo = t.prestador JOIN especialidades e ON e.codigo = p.especialidad
   LEFT JOIN mutuales m ON m.codigo = t.mutual
   WHERE t.hc = spTurnosPacienteWeb.hc AND t.fecha >= current_date AND t.cancelado IS NULL
   ORDER BY t.fecha, t.hora $$;

-- turnos anteriores a hoy del paciente
CREATE FUNCTION spTurnosPaciente(hc int DEFAULT NULL, vencidos bigint DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Fecha" date, "Hora" time, "Prestador" text, "Especialidad" text, "Mutual" text,
    "Asistio" bool, "Cancelado" bool) LANGUAGE sql AS
$$ SELECT t.codigo, t.fecha, t.hora, p.nombre, e.nombre, m.nombre, t.asistio, coalesce(t.cancelado, false)
   FROM turnos t JOIN prestadores p ON p.codigo = t.prestador JOIN especialidades e ON e.codigo = p.especialidad
   LEFT JOIN mutuales m ON m.codigo = t.mutual
   WHERE t.hc = spTurnosPaciente.hc AND t.fecha < current_date
   ORDER BY t.fecha DESC, t.hora DESC $$;

CREATE FUNCTION spTurnosCancelarTurnoWeb(codigo int DEFAULT NULL)
RETURNS void LANGUAGE sql AS
$$ UPDATE turnos SET cancelado = true WHERE codigo = spTurnosCancelarTurnoWeb.codigo $$;

CREATE FUNCTION spPacientesLogin(hc text DEFAULT NULL)
RETURNS TABLE ("Password" text) LANGUAGE sql AS
$$ SELECT password FROM pacientes WHERE hc::text = spPacientesLogin.hc $$;

CREATE FUNCTION spPacientesSelWeb(hc int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text, "Apellido" text, "MutualCodigo" int, "DocumentoNro" int,
    "DomCalle" text, "DomNro" text, "DomPiso" text, "DomDpto" text, "DomCP" text, "telefono" text, "Telefono2" text,
    "provincia" int, "localidad" int, "Barrio" int, "EstadoCivil" int, "HC" int, "Ocupacion" int, "Sexo" text,
    "Mutual" text, "Email" text, "Religion" int, "MutualAfiliado" text, "MutualTipo" text,
    "OtorgaTurnoWeb" bool) LANGUAGE sql AS
$$ SELECT p.codigo, p.nombre, p.apellido, p.mutualcodigo, p.documentonro, p.domcalle, p.domnro, p.dompiso, p.domdpto,
          p.domcp, p.telefono, p.telefono2, p.provincia, p.localidad, p.barrio, p.estadocivil, p.hc, p.ocupacion, p.sexo,
          m.nombre, p.email, p.religion, p.mutualafiliado, p.mutualtipo, p.otorgaturnoweb
   FROM pacientes p JOIN mutuales m ON m.codigo = p.mutualcodigo WHERE p.hc = spPacientesSelWeb.hc $$;

CREATE FUNCTION spPacientesUpdPwd(hc int DEFAULT NULL, password text DEFAULT NULL)
RETURNS void LANGUAGE sql AS
$$ UPDATE pacientes SET password = spPacientesUpdPwd.password WHERE hc = spPacientesUpdPwd.hc $$;

CREATE FUNCTION spPacientesUpdWeb(hc int DEFAULT NULL, domcalle text DEFAULT NULL, domnro text DEFAULT NULL,
    dompiso text DEFAULT NULL, domdpto text DEFAULT NULL, domcp text DEFAULT NULL, localidad int DEFAULT NULL,
    provincia int DEFAULT NULL, barrio int DEFAULT NULL, telefono text DEFAULT NULL, celular text DEFAULT NULL,
    estadocivil int DEFAULT NULL, ocupacion int DEFAULT NULL, email text DEFAULT NULL, religion int DEFAULT NULL)
RETURNS void LANGUAGE sql AS
$$ UPDATE pacientes p SET domcalle = $2, domnro = $3, dompiso = $4, domdpto = $5, domcp = $6, localidad = $7,
          provincia = $8, barrio = $9, telefono = $10, telefono2 = $11, estadocivil = $12, ocupacion = $13,
          email = $14, religion = $15
   WHERE p.hc = $1 $$;

CREATE FUNCTION spProvinciasSel(codigo int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM provincias WHERE spProvinciasSel.codigo IS NULL OR codigo = spProvinciasSel.codigo
   ORDER BY nombre $$;

CREATE FUNCTION spLocalidadesSel(codigo int DEFAULT NULL, provincia int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM localidades
   WHERE (spLocalidadesSel.codigo IS NULL OR codigo = spLocalidadesSel.codigo)
     AND (spLocalidadesSel.provincia IS NULL OR provincia = spLocalidadesSel.provincia) ORDER BY nombre $$;

CREATE FUNCTION spBarriosSel(codigo int DEFAULT NULL, localidad int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM barrios
   WHERE (spBarriosSel.codigo IS NULL OR codigo = spBarriosSel.codigo)
     AND (spBarriosSel.localidad IS NULL OR localidad = spBarriosSel.localidad) ORDER BY nombre $$;

CREATE FUNCTION spReligionesSel(codigo int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM religiones WHERE spReligionesSel.codigo IS NULL OR codigo = spReligionesSel.codigo
   ORDER BY nombre $$;

CREATE FUNCTION spEstadoCivilSel(codigo int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM estadocivil WHERE spEstadoCivilSel.codigo IS NULL OR codigo = spEstadoCivilSel.codigo
   ORDER BY nombre $$;

CREATE FUNCTION spOcupacionesSel(codigo int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM ocupaciones WHERE spOcupacionesSel.codigo IS NULL OR codigo = spOcupacionesSel.codigo
   ORDER BY nombre $$;

-- @Codigo 0 = todas
CREATE FUNCTION spMutualesSel(serviciologueado int DEFAULT NULL, serviciofacturaen int DEFAULT NULL, codigo int DEFAULT NULL)
RETURNS TABLE ("Codigo" int, "Nombre" text) LANGUAGE sql AS
$$ SELECT codigo, nombre FROM mutuales WHERE coalesce(spMutualesSel.codigo, 0) = 0 OR codigo = spMutualesSel.codigo
   ORDER BY nombre $$;
