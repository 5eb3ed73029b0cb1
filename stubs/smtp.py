# Stand-in for the mail server, not a real one: SMTP on 127.0.0.1:587 with STARTTLS (the certificate
# that start.sh makes for localhost), any login accepted, every message kept in the Maildir run/mail.
import signal
import ssl
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

tls = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
tls.load_cert_chain("/usr/local/share/ca-certificates/water-smtp.crt", "/etc/ssl/private/water-smtp.key")
tls.set_ciphers("DEFAULT@SECLEVEL=0")
Controller(Mailbox("run/mail"), hostname="127.0.0.1", port=587, tls_context=tls, require_starttls=True,
           authenticator=lambda *args: AuthResult(success=True)).start()
signal.pause()
